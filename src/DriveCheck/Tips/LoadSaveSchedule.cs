/*
 * Keeps a per-drive record of the last defragmentation and saves it to a file in a fixed folder
 * under the user's local application data. The constructor loads that file. A loaded list is
 * checked that every entry has drive identification, and an empty list replaces it otherwise.
 * Entries whose last defrag is 35 or more days old are then dropped and the file is rewritten.
 * Drives are matched by drive letter, filesystem and total size together, and
 * UpdateLastDefragOfDrive replaces the matching entry and saves at once.
 */
using System;
using System.Collections.Generic;
using AlbeLix.Serialization;
using System.IO;

namespace DriveCheck.Tips
{
    public class SaveObject
    {
        public List<DriveSaveObject> driveSaveObjects;

        public SaveObject()
        {

        }

    }

    public class DriveSaveObject
    {
        /// <summary>
        /// These three properties read through identDrive, so they throw NullReferenceException
        /// when it is null, which VerifyLoadedObject relies on.
        /// </summary>
        public string DriveLetter
        {
            get { return identDrive.driveLetter; }
        }

        public long TotalSize
        {
            get { return identDrive.totalSize; }
        }

        public string Filesystem
        {
            get { return identDrive.filesystem; }
        }

        public DateTime lastDefrag;
        public VolumeInfoForIdentification identDrive;
        /// <summary>
        /// False makes IsValidDrive report the drive as invalid, while a drive with no entry at all
        /// counts as valid.
        /// </summary>
        public bool isValidDrive;
        public List<String> defraggedFiles;

        public DriveSaveObject(DateTime lastDefrag, VolumeInfoForIdentification identDrive, List<String> defraggedFiles, bool isValidDrive)
        {
            this.lastDefrag = lastDefrag;
            this.identDrive = identDrive;
            this.isValidDrive = isValidDrive;
            this.defraggedFiles = defraggedFiles;

        }

        public DriveSaveObject()
        {
        }
    }

    public class LoadSaveSchedule
    {

        private SaveObject saveObject = null;

        private readonly String filename;
        /// <summary>
        /// The folder string already ends in separators, so GetFilePath is a plain concatenation
        /// with the file name.
        /// </summary>
        private readonly String path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "//Obrotia//JetDrive//";

        public String GetFilePath
        {
            get { return (path + filename); }
        }

        public LoadSaveSchedule(String filename)
        {
            this.filename = filename;

            // Load leaves saveObject null when nothing usable was read, so this fallback ensures
            // saveObject and its list are both non-null after construction.
            if (!Load())
            {
                this.saveObject = new SaveObject();
                saveObject.driveSaveObjects = new List<DriveSaveObject>();
            }

        }

        public LoadSaveSchedule()
            : this("JetDrive.schedule.xml")
        {
        }

        public bool UpdateLastDefragOfDrive(DriveSaveObject driveSaveObject)
        {
            // At most one entry is replaced, the first whose letter, filesystem and size all
            // match, and the new entry goes to the end of the list. The result is Save's, so false
            // means the in-memory change was kept but not written.
            DriveSaveObject obj = GetLastDefragOfDriveObject(driveSaveObject.identDrive);
            if (obj != null)
            {
                saveObject.driveSaveObjects.Remove(obj);
            }
            saveObject.driveSaveObjects.Add(driveSaveObject);
            if (Save())
            {
                return true;
            }
            return false;

        }



        /// <summary>
        /// Returns the matching entry's DateTime boxed as object, or null when the drive has no
        /// entry, so callers must cast the result.
        /// </summary>
        public object GetLastDefragOfDrive(VolumeInfoForIdentification identDrive)
        {
            DriveSaveObject obj = GetLastDefragOfDriveObject(identDrive);
            if (obj != null)
            {
                return obj.lastDefrag;
            }
            return null;

        }

        public bool IsValidDrive(VolumeInfoForIdentification identDrive)
        {
            bool returnValue = true;

            if (this.saveObject == null)
            {
                return true;
            }

            if (saveObject.driveSaveObjects == null)
            {
                return true;
            }

            DriveSaveObject obj = null;

            // see if we have a defrag object for this drive
            foreach (DriveSaveObject driveObj in saveObject.driveSaveObjects)
            {
                if ((driveObj.DriveLetter == identDrive.driveLetter) && (driveObj.Filesystem == identDrive.filesystem) && (driveObj.TotalSize == identDrive.totalSize))
                {
                    obj = driveObj;
                    break;
                }
            }
            // if yes, check whether it is marked as invalid
            if ((obj != null) && (!obj.isValidDrive))
            {
                returnValue = false;
            }

            return returnValue;
        }

        public DriveSaveObject GetLastDefragOfDriveObject(VolumeInfoForIdentification identDrive)
        {
            if (this.saveObject == null)
            {
                return null;
            }

            if (saveObject.driveSaveObjects == null)
            {
                return null;
            }

            // see if we have a defrag object for this drive
            foreach (DriveSaveObject obj in saveObject.driveSaveObjects)
            {
                // A drive whose letter, filesystem or total size differs from what was stored gets
                // no match and is treated as having no record.
                if ((obj.DriveLetter == identDrive.driveLetter) && (obj.Filesystem == identDrive.filesystem) && (obj.TotalSize == identDrive.totalSize))
                {
                    // if yes, return the last defrag
                    return (obj);
                }
            }
            return null;
        }

        private bool Load()
        {

            object obj = SerializationHelper.Deserialize(typeof(SaveObject), GetFilePath);
            if (obj != null)
            {
                SaveObject tempObject = obj as SaveObject;
                // VerifyLoadedObject sets saveObject only for a SaveObject that has a drive list.
                // Pruning then runs on it, and the file is rewritten only when entries were
                // removed.
                VerifyLoadedObject(tempObject);
                if (DeleteOldEntries())
                {
                    Save();
                }
                // A file without a drive list, or of another type, counts as unreadable.
                return this.saveObject != null;
            }
            return false;
        }

        private void VerifyLoadedObject(SaveObject tempObject)
        {
            if (tempObject != null && tempObject.driveSaveObjects != null)
            {
                // if we get a NullReferenceException then use the new save object
                try
                {
                    // Reading the three properties forces a dereference of each identDrive, and
                    // the values themselves are not used.
                    foreach (var driveSave in tempObject.driveSaveObjects)
                    {
                        String driveLetter = driveSave.DriveLetter;
                        String filesystem = driveSave.Filesystem;
                        long totalSize = driveSave.TotalSize;
                    }
                    this.saveObject = tempObject;
                }
                catch (NullReferenceException)
                {
                    this.saveObject = new SaveObject();
                    saveObject.driveSaveObjects = new List<DriveSaveObject>();
                }
            }
        }

        private bool DeleteOldEntries()
        {
            if (saveObject == null)
            {
                return false;
            }

            // Removals are collected first because removing from the list inside the foreach would
            // make its enumerator throw InvalidOperationException.
            List<DriveSaveObject> oldDrives = new List<DriveSaveObject>();

            foreach (DriveSaveObject ds in saveObject.driveSaveObjects)
            {


                TimeSpan age = DateTime.Now - ds.lastDefrag;
                // For example, an entry defragged 40 days ago has an age of 40 and is removed, one
                // from 34.9 days ago stays, and a future date gives a negative age and is kept.
                if (age.TotalDays >= 35)
                {
                    oldDrives.Add(ds);
                }
            }
            bool returnValue = false;
            for (int i = 0; i < oldDrives.Count; ++i)
            {
                saveObject.driveSaveObjects.Remove(oldDrives[i]);
                returnValue = true;
            }
            return returnValue;
        }

        private bool Save()
        {

            // The folder is created on demand, and any exception thrown while serializing is
            // turned into a false result.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            try
            {
                return SerializationHelper.Serialize(saveObject, GetFilePath);
            }
            catch
            {
                return false;
            }

        }




    }
}
