/*
 * Reads and writes settings as Thrift compact-encoded files under Unity's persistent data path.
 * Load tries the main settings file, then its .backup, then the credentials-only profiles backup
 * and its .backup, and accepts a result only when it has an active profile. Each write is
 * serialized to a timestamped temp file under the cache path. Then, under a lock, the previous
 * file is moved to .backup and the temp file is moved into place. The same static lock is also
 * held while reading.
 */
using EVTELIX.Client.Thrift.Model;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Thrift.Protocol;
using Thrift.Transport;
using UnityEngine;

namespace EVTELIX
{
    public class SettingsLoader
    {
        /// <summary>
        /// Static, so all loader instances share one lock for reads and commits.
        /// </summary>
        private static readonly object mutex = new object();
        private readonly string thriftFilename;
        private readonly string tmpThriftFilename;
        private readonly string profilesBackupFilename;
        private readonly string tmpProfilesBackupFilename;

        /// <summary>
        /// Committed files live in persistentDataPath, and temp files live in temporaryCachePath.
        /// </summary>
        public SettingsLoader()
        {
            string basePath = Application.persistentDataPath + "/";
            string tmpBasePath = Application.temporaryCachePath + "/";
            thriftFilename = basePath + "settings.thrift";
            tmpThriftFilename = tmpBasePath + "tsettings.thrift";
            profilesBackupFilename = basePath + "backupProfiles";
            tmpProfilesBackupFilename = tmpBasePath + "tbackupProfiles";
        }

        /// <summary>
        /// Settings come back only with an active profile, or null if every source fails. A result
        /// from the profiles backup has credentials only, with no cars, config or pricelist.
        /// </summary>
        public Settings Load()
        {
            // Load thrift settings
            Settings settings = LoadFromThriftFile(thriftFilename);
            if (settings == null || settings.Profile == null)
            {
                // Try from backup file
                settings = LoadFromThriftFile(thriftFilename + ".backup");
            }

            if (settings == null || settings.Profile == null)
            {
                // Try to restore from profiles backup
                settings = TryRestoreProfiles (profilesBackupFilename);
                if (settings == null || settings.Profile == null)
                {
                    // Try to restore from profiles backup file
                    settings = TryRestoreProfiles (profilesBackupFilename + ".backup");
                }
            }
            else
            {
                // Reached only when a full settings file loaded with an active profile; this
                // writes a profiles backup if none exists yet.
                CreateProfilesBackup(settings);
            }

            return settings;
        }

        /// <summary>
        /// Saves each profile's id and password hash. ActiveProfileId is left unset when there is
        /// no active profile.
        /// </summary>
        public void PersistProfilesBackup(Settings settings)
        {
            if(settings == null)
            {
                return;
            }

            ProfilesBackupData backup = new ProfilesBackupData();
            if (settings.Profile != null)
            {
                backup.ActiveProfileId = settings.Profile.Id;
            }
            backup.Profiles = new System.Collections.Generic.List<ProfileCredentialsData>();
            foreach (var profile in settings.Profiles)
            {
                ProfileCredentialsData p = new ProfileCredentialsData();
                p.Id = profile.Id;
                p.PasswordHash = profile.PasswordHash;
                backup.Profiles.Add(p);
            }

            PersistThriftData(profilesBackupFilename, tmpProfilesBackupFilename, backup);
        }

        /// <summary>
        /// Returns null when the file is missing or reading fails; the exception is logged, not
        /// thrown.
        /// </summary>
        private Settings TryRestoreProfiles(string filename)
        {
            if (FileExists(filename))
            {
                try
                {
                    lock(mutex)
                    {
                        ProfilesBackupData backup = new ProfilesBackupData();
                        using (FileStream stream = System.IO.File.Open(filename, FileMode.Open))
                        {
                            TCompactProtocol tCompactProtocol = new TCompactProtocol(new TStreamTransport(stream, stream));
                            backup.Read(tCompactProtocol);
                        }
                        // The default constructor is used, so everything except the restored
                        // profiles starts empty.
                        Settings settings = new Settings();
                        settings.SetProfilesList(backup);
                        return settings;
                    }
                }
                catch (Exception e)
                {
                    Log.Exception(e);
                }
            }

            return null;
        }

        public void Persist(SettingsData settings)
        {
            PersistThriftData(thriftFilename, tmpThriftFilename, settings);
        }

        /// <summary>
        /// Commits by replacement, so a crash never leaves a half-written target. For example, with
        /// settings.thrift present, the old .backup is deleted, settings.thrift becomes
        /// settings.thrift.backup, and the temp file becomes settings.thrift. If the process stops
        /// between the two moves, only the .backup exists, which Load tries next.
        /// </summary>
        private void PersistThriftData(string filename, string tmpFilename, Thrift.Protocol.TBase thriftData)
        {
            // The millisecond suffix keeps temp names distinct for writes that start in different
            // milliseconds.
            tmpFilename = tmpFilename + "." + DateTime.UtcNow.ToUnixTimestampMilliseconds();

            FileDeleteIfExists(tmpFilename);

            // First serialize current state
            long serializationTime = MeasureElapsedInMilliseconds(() =>
            {
                using (FileStream stream = File.Create(tmpFilename))
                {
                    TCompactProtocol tCompactProtocol = new TCompactProtocol(new TStreamTransport(stream, stream));
                    thriftData.Write(tCompactProtocol);
                }
            });

            // Then do file operations onto 'committed' state
            long commitTime = MeasureElapsedInMilliseconds(() =>
            {
                lock(mutex)
                {
                    string filenameBackup = filename + ".backup";
                    FileDeleteIfExists (filenameBackup);
                    if (FileExists (filename))
                    {
                        File.Move (filename, filenameBackup);
                    }
                    File.Move (tmpFilename, filename);
                }
            });

            // The arguments are in a different order from the placeholders: {0} is the file, {1}
            // the serialization time and {2} the commit time.
            Log.ReleaseInfoFormat("Thrift data persisted [serialization {1} ms, commit {2} ms] to {0}", filename, serializationTime, commitTime);
        }

        /// <summary>
        /// Writes a profiles backup only when none exists, so an existing one is not rewritten on
        /// every load.
        /// </summary>
        private void CreateProfilesBackup(Settings settings)
        {
            if (settings != null && settings.Profile != null && !FileExists (profilesBackupFilename))
            {
                PersistProfilesBackup (settings);
            }
        }

        /// <summary>
        /// Deserializes one settings file and builds Settings from it while still holding the lock.
        /// Returns null, with a log entry, for a missing file or any read or build exception.
        /// </summary>
        private Settings LoadFromThriftFile(string file)
        {
            if (FileExists (file))
            {
                Log.ReleaseInfo ("Loading thrift settings from: " + file);
                try
                {
                    lock (mutex)
                    {
                        using (FileStream stream = File.Open (file, FileMode.Open))
                        {
                            SettingsData settingsData = new SettingsData ();
                            TCompactProtocol tCompactProtocol = new TCompactProtocol (new TStreamTransport (stream, stream));
                            settingsData.Read (tCompactProtocol);
                            return new Settings (settingsData);
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.Exception (e);
                }
            }
            else
            {
                Log.ReleaseInfo ("No thrift settings file exists: " + file);
            }
            return null;
        }

        private static bool FileExists(string path)
        {
            return File.Exists(path);
        }

        private static void FileDeleteIfExists(string path)
        {
            if(FileExists(path))
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Runs the action synchronously and returns its wall-clock duration in whole milliseconds.
        /// </summary>
        private static long MeasureElapsedInMilliseconds(Action a)
        {
            Stopwatch watch = new System.Diagnostics.Stopwatch();
            watch.Start();
            a();
            watch.Stop();
            return watch.ElapsedMilliseconds;
        }
    }
}
