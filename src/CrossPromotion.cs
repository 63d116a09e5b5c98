using System;

public class CrossPromotion
{
    public string ImgUrl { get { throw new NotImplementedException(); } }
    public string InstallUrl { get { throw new NotImplementedException(); } }
    public static CrossPromotion Get(string id) { throw new NotImplementedException(); }
    public static void Init() { throw new NotImplementedException(); }
}
