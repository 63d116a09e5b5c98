using System;

public class TutorialController
{
    public TutorialGroup[] modules;
    public static TutorialController Instance { get { throw new NotImplementedException(); } }
}
