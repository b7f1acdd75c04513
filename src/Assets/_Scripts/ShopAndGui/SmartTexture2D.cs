/*
 * Loads a Resources texture by path on first access through Texture. At quality level 0 it first
 * tries the path with "-sd" appended; a hit there sets SizeMultiplier to 2, and otherwise the
 * plain path is loaded with SizeMultiplier 1. Unload releases the asset so that the next access
 * loads it again, and a static counter tracks loads and unloads.
 */
using System;
using UnityEngine;

[Serializable]
public class SmartTexture2D
{
    private const String SDSuffix = "-sd";
    private Texture2D m_BaseTex;
    static private int m_LoadedTextures;
    public string m_TexturePath;
    public float SizeMultiplier;
    
    public SmartTexture2D()
    {
        SizeMultiplier = 1f;
    }

    public SmartTexture2D(string texturePath)
    {
        SizeMultiplier = 1f;
        m_TexturePath = texturePath;
    }

    public void LoadTexture()
    {
        // An empty path is only logged; loading still proceeds.
        if (m_TexturePath == String.Empty)
            Debug.Log("Texture Path missing");

        Texture2D tex = null;

        if ( QualitySettings.GetQualityLevel() == 0 )
        {
            tex = Resources.Load(m_TexturePath+SDSuffix, typeof (Texture2D)) as Texture2D; 
        }

        // Example: at quality 0 with a "coin-sd" resource, multiplier 2; without it, "coin" is
        // loaded, multiplier 1. Above quality 0 the suffix is never tried.
        if (tex == null)
        {
            tex = Resources.Load(m_TexturePath, typeof (Texture2D)) as Texture2D;            
            SizeMultiplier = 1f;
        }
        else
        {
            SizeMultiplier = 2f;
        }

        if (tex == null)
            Debug.Log("Loaded texture at path (" + m_TexturePath + ") is null");

        m_BaseTex = tex;
        // Counted even when tex is null, while Unload decrements only for a non-null texture.
        m_LoadedTextures++;
    }
    public void Unload()
    {
        if(m_BaseTex != null)
        {
            m_LoadedTextures--;
            Resources.UnloadAsset(m_BaseTex);
            m_BaseTex = null;
        }
    }
    public Texture2D Texture
    {
        get { 
            // A failed load leaves m_BaseTex null, so each later access tries to load again.
            if (m_BaseTex == null)
                LoadTexture();
            return m_BaseTex;
        }
    }
}
