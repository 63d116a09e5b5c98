using System;
using UnityEngine;
using UnityEngine.UI;

public class GuestPlayerProfile : IPlayerProfile
{
    public GuestPlayerProfile() { throw new NotImplementedException(); }
    public string ID { get { throw new NotImplementedException(); } }
    public int Score { get { throw new NotImplementedException(); } }
    public string PlayerName { get { throw new NotImplementedException(); } }
    public string PhotoURL { get { throw new NotImplementedException(); } }
    public Sprite PlayerPicture { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
    public void LoadToImage(Image image, string url) { throw new NotImplementedException(); }
}
