/*
 * Stores an atlas name plus two serialized lists, one of Sprite objects and one of name/path
 * records, which the two AddSprite overloads append to without checking for duplicates.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class AtlasMap : MonoBehaviour
{
    public string mAtalsName;

    public void SetName(string atlasName)
    {
        mAtalsName = atlasName;
    }

    public static bool dontSerialized = false;

    [SerializeField]
    private List<Sprite> spriteList = new List<Sprite>();

    [SerializeField]
    private List<AtlasItem> paths = new List<AtlasItem>();

    Dictionary<string, Sprite> spriteMap = new Dictionary<string, Sprite>();

    Dictionary<string, AtlasItem> itemsMap = new Dictionary<string, AtlasItem>();

    /// <summary>
    /// Linear search by sprite name that returns the first match, or null when none matches.
    /// </summary>
    public Sprite GetSpriteByName(string name)
    {
        return spriteList.Find(sp => sp.name == name);
    }

    public void AddSprite(Sprite sp)
    {
        spriteList.Add(sp);
    }

    public void AddSprite(string name, string spPath)
    {
        paths.Add(new AtlasItem() {name = name, path = spPath});
    }

    /// <summary>
    /// Both properties hand out the stored lists themselves, so edits made by callers change this
    /// component's data.
    /// </summary>
    public List<Sprite> Sprites
    {
        get { return spriteList; }
    }

    public List<AtlasItem> SpriteItems
    {
        get { return paths; }
    }
}


[Serializable]
public class AtlasItem
{
    public string name;
    public string path;
}
