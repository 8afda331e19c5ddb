/*
 * Loads, on first use, a table of face types: each type lists the actor ids that use it and a set
 * of texture offsets, one per face look. Lookups map an actor id to its type, falling back to a
 * default type read from the same data, and then index that type's offsets by look. Offset lookups
 * return Vector2.zero instead of failing when the table didn't load or an index is out of range.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class FaceLookConfig
{
    private int mDefaultFaceType = 0;
    private FaceType[] mFaceTypes;

    private FaceLookConfig() { }

    private static FaceLookConfig mInstance;
    public static FaceLookConfig Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new FaceLookConfig();
                mInstance.LoadFromConfig();
            }
            return mInstance;
        }
    }

    public Vector2 GetFaceTexOffset(int actorId, AvatarFaceLook look)
    {
        try
        {
            int faceType = GetFaceType(actorId);
            // Look values start at 1: a look whose integer value is 1 reads texOffsets[0].
            return mFaceTypes[faceType].texOffsets[(int)look - 1];
        }
        catch
        {
            
        }
        return Vector2.zero;
    }

    private Dictionary<int, int> actorIdTypeMap = new Dictionary<int, int>();
    /// <summary>
    /// Actors not listed in the config get the default type.
    /// </summary>
    public int GetFaceType(int actorId)
    {
        int result = mDefaultFaceType;
        if (actorIdTypeMap.ContainsKey(actorId))
        {
            result = actorIdTypeMap[actorId];
        }
        return result;
    }

    public Vector2 GetFaceTexOffsetOfType(int type, AvatarFaceLook look)
    {
        try
        {
            return mFaceTypes[type].texOffsets[(int)look - 1];
        }
        catch
        {

        }
        return Vector2.zero;
    }

    /// <summary>
    /// Reads the base64-encoded text asset in this order: the default type, then a count of face
    /// types. Each type carries a count of actor ids followed by the ids, then a count of offsets
    /// followed by x,y float pairs. A type's number is its position in the data. An actor listed
    /// under several types keeps the first. A read error is logged, and whatever was loaded before
    /// it stays.
    /// </summary>
    void LoadFromConfig()
    {
        try
        {
            TextAsset text = ResMgr.Instance.LoadTextAsset("config", "facetype.bin.bytes");
            MemoryStream stream = new MemoryStream(Convert.FromBase64String(text.text));
            mDefaultFaceType = TableBase.ReadInteger(stream);

            int size = TableBase.ReadVariant(stream);
            mFaceTypes = new FaceType[size];
            for (int i = 0; i < size; i++)
            {
                FaceType type = new FaceType();
                type.type = i;
                int n = TableBase.ReadVariant(stream);
                type.actorIds = new int[n];
                for (int j = 0; j < n; j++)
                {
                    type.actorIds[j] = TableBase.ReadInteger(stream);
                    if (!actorIdTypeMap.ContainsKey(type.actorIds[j]))
                    {
                        actorIdTypeMap.Add(type.actorIds[j], type.type);
                    }
                }
                n = TableBase.ReadVariant(stream);
                type.texOffsets = new Vector2[n];
                for (int j = 0; j < n; j++)
                {
                    type.texOffsets[j] = new Vector2(
                            TableBase.ReadFloat(stream),
                            TableBase.ReadFloat(stream));
                }
                mFaceTypes[i] = type;
            }
        }
        catch (Exception e)
        {
            Log.E("{0}, {1}", e.StackTrace, e.Message);
        
        }
  

    }
}
