using System;

public abstract class AbstractTutorial
{
    protected abstract void _EndTutorial();
    protected abstract void _StartTutorial();
    public void EndTutorial() { throw new NotImplementedException(); }
}
