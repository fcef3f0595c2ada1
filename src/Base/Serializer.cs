/*
 * Reads and writes single files in the per-user, per-domain isolated store, either as XML through
 * XmlSerializer or as GZip-compressed binary through an object's own Write and Read methods. The
 * public methods only supply a format delegate; the private Serialize and Deserialize open the
 * store, build the directory\file path, create or open the file and run the delegate through
 * ExceptionHandler with a catch delegate that deletes the file. A few helpers check for files,
 * list directories and delete files or whole directories.
 */
#region Using Directives
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.GamerServices;
using System.IO.Compression;
#endregion

namespace Base
{
    public class Serializer
    {
        public Serializer()
        {
        }

        public IsolatedStorageFile GetIsolatedStore()
        {
            return IsolatedStorageFile.GetUserStoreForDomain();
        }

        private delegate void ObjectSerialization(Stream a_stream);
        private delegate object ObjectDeserialization(Stream a_stream);

        /// <summary>
        /// Creates the directory if needed and always creates the file anew, so an existing file of
        /// that name is truncated before the delegate writes.
        /// </summary>
        private void Serialize(string a_directory, string a_fileName, ObjectSerialization a_serializeInvoke)
        {
            ExceptionHandler.TRY t = null;
            ExceptionHandler.CATCH c = null;

            using (IsolatedStorageFile isolatedStorage = GetIsolatedStore())
            {
                t = new ExceptionHandler.TRY(delegate()
                {
                    if (!isolatedStorage.DirectoryExists(a_directory))
                    {
                        isolatedStorage.CreateDirectory(a_directory);
                    }

                    string filename = a_directory + @"\" + a_fileName;

                    using (IsolatedStorageFileStream stream = isolatedStorage.CreateFile(filename))
                    {
                        a_serializeInvoke(stream);
                    }
                });

                // When run, this catch delegate deletes the file if present, so a failed write
                // does not leave a partial file behind.
                c = new ExceptionHandler.CATCH(delegate(Exception e)
                {
                    TestDeleteFile(isolatedStorage, a_directory, a_fileName);
                });

                ExceptionHandler.TRY_CATCH(t, c, string.Empty);
            }
        }

        /// <summary>
        /// Returns null when the directory or file is missing; otherwise it returns the delegate's
        /// result, with the file opened read-only. The catch delegate deletes the file, so a file
        /// that fails to read is gone on the next load.
        /// </summary>
        private object Deserialize(string a_directory, string a_fileName, ObjectDeserialization a_deserializeInvoke)
        {
            object o = null;
            ExceptionHandler.TRY_OBJECT tryObject = null;
            ExceptionHandler.CATCH c = null;

            using (IsolatedStorageFile isolatedStorage = GetIsolatedStore())
            {
                if (isolatedStorage.DirectoryExists(a_directory))
                {
                    tryObject = new ExceptionHandler.TRY_OBJECT(delegate()
                    {
                        if (isolatedStorage.FileExists(a_directory + @"\" + a_fileName))
                        {
                            using (IsolatedStorageFileStream stream = isolatedStorage.OpenFile(a_directory + @"\" + a_fileName, FileMode.Open, FileAccess.Read))
                            {
                                return a_deserializeInvoke(stream);
                            }
                        }
                        else
                        {
                            return null;
                        }
                    });

                    c = new ExceptionHandler.CATCH(delegate(Exception e)
                    {
                        TestDeleteFile(isolatedStorage, a_directory, a_fileName);
                    });

                    o = ExceptionHandler.TRY_OBJECT_CATCH(tryObject, c, string.Empty);
                }
            }

            return o;
        }

        #region ToXml
        public void XmlSerialize(object a_object, string a_directory, string a_fileName)
        {
            Serialize(a_directory, a_fileName, delegate(Stream a_stream)
            {
                // The serializer is built from the object's runtime type, not its declared type,
                // so XmlDeserialize must be given that same type to read the file back.
                XmlSerializer serializer = new XmlSerializer(a_object.GetType());
                serializer.Serialize(a_stream, a_object);
            });
        }
        public object XmlDeserialize(Type a_type, string a_directory, string a_fileName)
        {
            return Deserialize(a_directory, a_fileName, delegate(Stream a_stream)
            {
                XmlSerializer serializer = new XmlSerializer(a_type);
                return serializer.Deserialize(a_stream);
            });
        }
		#endregion
		#region ToBinary
		public void BinarySerialize(IBinaryWritable a_object, string a_directory, string a_fileName)
        {
            Serialize(a_directory, a_fileName, delegate(Stream a_stream)
            {
                GZipStream gzipStream;

                gzipStream = new GZipStream(a_stream, CompressionMode.Compress);

                BinaryWriter writer = new BinaryWriter(gzipStream);

                a_object.Write(writer);

                // Closing the writer closes the GZip stream, which writes the remaining compressed
                // data before the using block disposes the file stream.
                writer.Close();
                gzipStream.Close();
                
            });
        }
        /// <summary>
        /// Reads into the object the caller supplies and returns that same instance, or null when
        /// the directory or file is missing.
        /// </summary>
        public object BinaryDeserialize(IBinaryWritable a_object, string a_directory, string a_fileName)
        {
            return Deserialize(a_directory, a_fileName, delegate(Stream a_stream)
            {
                GZipStream gzipStream = new GZipStream(a_stream, CompressionMode.Decompress);

                BinaryReader reader = new BinaryReader(gzipStream);

                a_object.Read(reader);

                reader.Close();
                gzipStream.Close();
                 
                return a_object;
            });
        }
		#endregion
        #region Util
        public bool FileExists(string a_directory, string a_fileName)
        {
            using (IsolatedStorageFile isolatedStorage = GetIsolatedStore())
            {
                if (isolatedStorage.DirectoryExists(a_directory))
                {
                    if (isolatedStorage.FileExists(a_directory + @"\" + a_fileName))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// The search pattern applies to the store's root, and matching directory names come back
        /// without paths.
        /// </summary>
        public string[] GetRootDirectoryNames(string a_searchPattern)
        {
            using (IsolatedStorageFile isolatedStorage = GetIsolatedStore())
            {
                return isolatedStorage.GetDirectoryNames(a_searchPattern);
            }
        }
        /// <summary>
        /// Checks for the file first, so calling this for a missing file does nothing.
        /// </summary>
        public void TestDeleteFile(IsolatedStorageFile storage, string a_directory, string a_file)
        {
            if (storage.FileExists(a_directory + @"\" + a_file))
            {
                DeleteFile(storage, a_directory, a_file);
            }
        }
        private void DeleteFile(IsolatedStorageFile storage, string a_directory, string a_file)
        {
            storage.DeleteFile(a_directory + @"\" + a_file);
        }
        public void TestDeleteDir(string a_directory)
        {
            using (IsolatedStorageFile isolatedStorage = GetIsolatedStore())
            {
                if (isolatedStorage.DirectoryExists(a_directory))
                {
                    DeleteDir(isolatedStorage, a_directory);
                }
            }
        }
        /// <summary>
        /// Removes the files first because the store deletes only empty directories; subdirectories
        /// are not visited.
        /// </summary>
        private void DeleteDir(IsolatedStorageFile storage, string a_directory)
        {
            string[] files = storage.GetFileNames(a_directory + @"\*.*");
            for (int i = 0; i < files.Length; i++)
            {
                DeleteFile(storage, a_directory, files[i]);
            }
            storage.DeleteDirectory(a_directory);
        }
        #endregion
    }
}
