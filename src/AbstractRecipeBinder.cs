using Mercury.UI;
using UnityEngine;

/// <summary>
/// Draws the IOrder under key as burger layers cut from the preloaded part of the atlas.
/// </summary>
public abstract class AbstractRecipeBinder : UIBinder
{
    protected Texture2D m_material;
    protected Rect m_materialRect;

    public void PreLoadMaterial(Texture2D texture, Rect rect)
    {
        m_material = texture;
        m_materialRect = rect;
    }
}
