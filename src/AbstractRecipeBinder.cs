using Mercury.UI;
using UnityEngine;

/// <summary>
/// Draws the order on the plate (the UIContext value under key, an IOrder) as the layers of a
/// burger. The serving table preloads, per order template, the part of the ingredient atlas that
/// the layers are cut from.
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
