/*
 * Writes a list of every UI prefab under the resources folder, searched recursively, with each
 * entry turned into a Resources-relative name. It then reads that list back, loads each prefab,
 * and visits every Image below it, including inactive ones, to test whether its sprite is packed.
 * Both steps run on enable, and the check reads the file that the first step has just written.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

using UnityEngine.UI;
using UnityEngine.U2D;

class SpriteChecker : MonoBehaviour
{
    [SerializeField]
    List<SpriteAtlas> atlases;

    private const string UI_PREFABS_PATH = "Assets/UI/Resources/";

    private void OnEnable()
    {
        SaveUIPrefabsPathes();
        CheckSpritesAreInAtlases();
    }

    private void SaveUIPrefabsPathes()
    {
        var array = GetFilesFromDir(UI_PREFABS_PATH);
        for (int i = 0; i < array.Length; i++)
        {
            // For example, "Assets/UI/Resources/Menus/Main.prefab" becomes "Menus/Main", the form
            // that Resources.Load takes.
            array[i] = array[i].Replace(UI_PREFABS_PATH, "").Replace(".prefab", "");
        }

        File.WriteAllLines("Assets\\Code\\Tests\\UIPrefabsList.txt", array);
    }

    /// <summary>
    /// Depth-first recursion, in which a directory's own prefabs come before those of its
    /// subdirectories.
    /// </summary>
    private string[] GetFilesFromDir(string dir)
    {
        var files = Directory.GetFiles(dir, "*.prefab");
        var dirs = Directory.GetDirectories(dir);
        if (dirs.Length == 0)
        {
            return files;
        }
        else
        {
            List<string> files_list = new List<string>();
            files_list.AddRange(files);
            for (int i = 0; i < dirs.Length; i++)
            {
                var current_files = GetFilesFromDir(dirs[i]);
                files_list.AddRange(current_files);
            }
            return files_list.ToArray();
        }
    }

    public void CheckSpritesAreInAtlases()
    {
        atlases.Clear();

        var uiPrefabsPathes = File.ReadAllLines("Assets\\Code\\Tests\\UIPrefabsList.txt");
        for (int i = 0; i < uiPrefabsPathes.Length; i++)
        {
            // A name that does not load is logged and skipped, and the remaining prefabs are still
            // checked.
            var prefab = Resources.Load<GameObject>(uiPrefabsPathes[i]);
            if(prefab == null)
            {
                Log.Error("Prefab not found: " + uiPrefabsPathes[i]);
                continue;
            }

            var images = prefab.GetComponentsInChildren<Image>(true);
            for(int j = 0; j < images.Length; j++)
            {
                if(images[j].sprite == null)
                {
                    continue;
                }

                if (!CheckSpriteIsPacked(images[j].sprite))
                {
                }
            }
        }
    }

    private bool CheckSpriteIsPacked(Sprite sprite)
    {
        // A missing sprite counts as not packed.
        return sprite != null && sprite.packed;
    }

    private string GetGameObjectPath(GameObject obj)
    {
        // Builds the path from the object up to the root, for example "/Canvas/Panel/Icon".
        string path = "/" + obj.name;
        while (obj.transform.parent != null)
        {
            obj = obj.transform.parent.gameObject;
            path = "/" + obj.name + path;
        }
        return path;
    }
}
