using System;

public class TutorialGroup
{
    public void CloseGroup() { throw new NotImplementedException(); }
    public void EndTutorial() { throw new NotImplementedException(); }
}
