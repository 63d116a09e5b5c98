/*
 * Gives special stages a reflection-built gate: the base class stores the label for the required
 * action, and subclasses decide validity and the action to take. PackageStageValidator asks
 * PackageChecker whether a package is installed, so a validator_param for it needs five strings in
 * constructor order.
 */
using UnityEngine;

public abstract class BaseStageValidator : IStageValidator {
    private readonly string m_actionLabel;

    public BaseStageValidator(string actionLabel) {
        m_actionLabel = actionLabel;
    }

    public string ActionLabel {
        get {
            return m_actionLabel;
        }
    }

    public abstract bool CheckValidity();
    
    public abstract void PerformRequiredAction();
}

public class PackageStageValidator : BaseStageValidator {
    private readonly string m_bundleID;
    private readonly string m_fbAppID;
    private readonly string m_androidUrl;
    private readonly string m_iosUrl;

    public PackageStageValidator(string actionLabel, string bundleID, string fbAppID, string androidUrl, string iosUrl) : base(actionLabel) 
    { 
        m_bundleID = bundleID;
        m_fbAppID = fbAppID;
        m_androidUrl = androidUrl;
        m_iosUrl = iosUrl;
    }

    override public bool CheckValidity() {
        return PackageChecker.isPackageInstalled(m_bundleID, m_fbAppID);    
    }

    override public void PerformRequiredAction() {
        // Opens the stored Android URL only while the check fails.
        if (CheckValidity() == false) {
            Application.OpenURL(m_androidUrl);
        }
    }
}
