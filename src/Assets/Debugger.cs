/*
 * Static console helpers: Print has an empty body, and ListLoadedTextures logs every named loaded
 * texture.
 */
using UnityEngine;

public class Debugger {

    public static void Print(object output)
    {
    }

    public static void ListLoadedTextures()
    {
        Object[] textures = Resources.FindObjectsOfTypeAll(typeof(Texture));
        string s = string.Empty;
        for (int i = 0; i < textures.Length; i++)
        {
            // Numbering keeps the raw array index, so skipped unnamed textures leave gaps.
            if (textures[i].name == string.Empty) continue;
            s += i + ". " + textures[i].name + "\n";

            // The log is flushed only at index 500, so a long list is logged as two entries; if
            // that texture is unnamed, the flush is skipped.
            if (i == 500)
            {
                Debug.Log(s);
                s = string.Empty;
            }
        }
        Debug.Log(s);
    }
}
