/*
 * Keeps one blank texture of the configured size per instance. The first Capture creates it and
 * names it after the size and the target position plus offset. Every Capture, first or later,
 * passes that same texture to the callback when one is given.
 */
using System;
using UnityEngine;

/// <summary>
/// Later captures keep the first picture.
/// </summary>
public class Photographer
{
    private readonly int m_width;
    private readonly int m_height;
    private Texture2D m_photo;

    public Photographer(int width, int height)
    {
        m_width = width;
        m_height = height;
    }

    public bool hasCaptured
    {
        get { return m_photo != null; }
    }

    public Texture2D Photo
    {
        get { return m_photo; }
    }

    public void Capture(Transform target, Vector2 offset, Action<Texture2D> callback)
    {
        if (m_photo == null)
        {
            Vector2 centre = (Vector2)target.position + offset;
            m_photo = new Texture2D(m_width, m_height);
            m_photo.name = string.Format("screen_shot {0}x{1} at {2}", m_width, m_height, centre);
        }
        if (callback != null)
        {
            callback(m_photo);
        }
    }
}
