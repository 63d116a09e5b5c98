using System;

public class ConfirmationDialogUIGroup : UnityEngine.MonoBehaviour
{
    public void Activate() { throw new NotImplementedException(); }
}
