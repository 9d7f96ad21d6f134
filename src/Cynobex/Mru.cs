/*
 * Keeps a most-recently-used list of paths and titles in an XML file named after KeyId inside
 * FilePath. Every change rewrites that file through Serializer. Adding a path moves it to the
 * front, while removals and the existence recheck drop entries.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Cynobex
{
    [Serializable]
    public class MruItem
    {
        public string MruPath;
        public string MruTitle;
    }


    public class Mru
    {
        private string _file;
        public List<MruItem> mruItems = new List<MruItem>();
        public int MaxItems = 10;

        public Mru(string KeyId, string FilePath)
        {
            // When the file is missing, the empty list is saved at once so that the file exists
            // afterwards.
            _file = Path.Combine(FilePath, KeyId + ".xml");
            if (File.Exists(_file))
            {
                mruItems = Serializer.Load<List<MruItem>>(_file);
            }
            else
            {
                SaveMru();
            }
        }


        /// <summary>
        /// The != here compares object references, so only the same instance is removed. An item
        /// with equal fields but a different identity stays in the list.
        /// </summary>
        public void Remove(MruItem Item)
        {
            List<MruItem> tempMruItems = new List<MruItem>();
            foreach (MruItem gItem in mruItems)
            {
                if (Item != gItem)
                {
                    tempMruItems.Add(gItem);
                }
            }
            mruItems = tempMruItems;
            SaveMru();
        }


        public void Remove(string ItemPath)
        {
            List<MruItem> tempMruItems = new List<MruItem>();
            foreach (MruItem gItem in mruItems)
            {
                // Removes every entry whose path matches exactly, with case-sensitive comparison.
                if (gItem.MruPath != ItemPath)
                {
                    tempMruItems.Add(gItem);
                }
            }
            mruItems = tempMruItems;
            SaveMru();
        }


        public bool Contains(string MruPath)
        {
            foreach (MruItem gItem in mruItems)
            {
                if (gItem.MruPath == MruPath)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Existing entries with the same path are dropped before the new one is placed first. So
        /// re-adding moves an entry to the top with the new title: [B, A] followed by Add(A) gives
        /// [A, B].
        /// </summary>
        public void Add(string ItmDir, string ItmTitle)
        {
            List<MruItem> tempMruItems = new List<MruItem>();
            foreach (MruItem gItem in mruItems)
            {
                if (gItem.MruPath != ItmDir)
                {
                    tempMruItems.Add(gItem);
                }
            }

            MruItem nMruItem = new MruItem();
            nMruItem.MruPath = ItmDir;
            nMruItem.MruTitle = ItmTitle;
            tempMruItems.Insert(0, nMruItem);

            mruItems = tempMruItems;
            SaveMru();
        }


        public List<MruItem> GetAll()
        {
            return mruItems;
        }


        public void Recheck()
        {
            // Remove replaces mruItems with a new list instead of changing the list being
            // enumerated, so this loop keeps walking the old list without throwing.
            foreach (MruItem gItem in mruItems)
            {
                // Entries starting with "http" are kept without any check. All others are kept
                // only if they exist as a directory.
                if (!gItem.MruPath.StartsWith("http"))
                {
                    if (!System.IO.Directory.Exists(gItem.MruPath))
                    {
                        Remove(gItem);
                    }
                }
            }
            SaveMru();
        }

        private void SaveMru()
        {
            Serializer.Save(_file, mruItems);
        }
    }

}
