/*
 * Registers the last awakened instance as the static Instance and reports whether a named file
 * exists under Application.persistentDataPath.
 */
using System.IO;
using UnityEngine;

public class EasySave : MonoBehaviour
{
    public static EasySave Instance;

    private void Awake()
    {
        Instance = this;
    }

    public bool HasGameSaveData(string fileName)
    {
        if (File.Exists(Application.persistentDataPath + "/" + fileName))
            return true;
        return false;
    }
}
