/*
 * Wraps a file path so the file is removed when the object is disposed, and can optionally remove
 * its now-empty folder too. The static factories build a path in the temp directory, create any
 * missing subdirectory, and then write an empty file through the constructor. GetContents reads
 * the file's bytes and keeps them for later calls unless caching is turned off.
 */
#region using
using GEAP.StaticMethods.Locals;
using System;
using System.IO;
#endregion

namespace GEAP
	#region internal class TempFile
{
	internal class TempFile : IDisposable
	{
		/// <summary>
		/// Bytes from the last GetContents read; null until the first read.
		/// </summary>
		private byte[] _contents;
		private bool _disposedValue;

		public bool CacheContents { get; set; } = true;


		public TempFile(string fileName)
			#region TempFile(fileName)
		{
			this.FileName = Directories.AdjustPath(fileName, false);
		}
		#endregion


		public TempFile(string fileName, bool createNew)
			#region TempFile(fileName, createNew)
			: this(fileName)
		{
			if (createNew)
				#region createNew
			{
				// Writing an empty string creates the file, or truncates an existing one to zero
				// length.
				File.WriteAllText(this.FileName, String.Empty);
			}
			#endregion
		}
		#endregion
		public bool DeleteFolderOnDisposeIfEmpty { get; set; }

		public string FileName { get; }


		public static TempFile CreateInTempDir(string safeFileName)
			#region CreateInTempDir(safeFileName)
		{
			return CreateInTempDir(safeFileName, string.Empty);
		}
		#endregion


		public static TempFile CreateInTempDir(string safeFileName, string subDir)
			#region CreateInTempDir(safeFileName, subDir)
		{
			string path;

			if (string.IsNullOrEmpty(subDir))
				#region no sub directory
			{
				path = Directories.ToTempDir(safeFileName);
			}
			#endregion
			else
				#region sub directory
			{
				string directory = Directories.ToTempDir(subDir);
				path = Path.Combine(directory, safeFileName);

				// The directory must exist before the new TempFile writes its empty file, or that
				// write fails.
				if (!Directory.Exists(directory))
					#region directory doesn't exist yet
				{
					Directory.CreateDirectory(directory);
				}
				#endregion
			}
			#endregion

			// Passing true means the returned file always exists and is empty, even if a file with
			// that name was already there.
			return new TempFile(path, true);
		}
		#endregion


		public static implicit operator string(TempFile tmpFile)
			#region implicit operator string(tmpFile)
		{
			// A null TempFile throws NullReferenceException here rather than converting to null.
			return tmpFile.FileName;
		}
		#endregion



		public void Dispose()
			#region Dispose()
		{
			// Do not change this code. Put clean-up code in 'Dispose(bool disposing)' method
			this.Dispose(disposing: true);
		}
		#endregion


		public byte[] GetContents()
			#region GetContents()
		{
			// With CacheContents false, every call rereads the file and overwrites the cache, so
			// turning caching back on returns the latest read.
			if (this._contents == null || !this.CacheContents)
				#region no cached contents
			{
				this._contents = File.ReadAllBytes(this.FileName);
			}
			#endregion

			return this._contents;
		}
		#endregion


		protected virtual void Dispose(bool disposing)
			#region Dispose(disposing)
		{
			// The flag makes cleanup run only once, so repeated Dispose calls leave the file
			// system alone.
			if (!this._disposedValue)
				#region dispose if not yet done
			{
				if (disposing)
					#region dispose managed state if not yet done
				{
					Directories.DeleteFileIfAvailable(this.FileName);

					if (this.DeleteFolderOnDisposeIfEmpty)
						#region DeleteFolderOnDisposeIfEmpty
					{
						string directoryName = Path.GetDirectoryName(this.FileName);

						// The check and the delete are separate steps, so an entry added in
						// between makes Delete throw IOException; that is swallowed like a denied
						// delete, and the folder stays.
						if (Directory.Exists(directoryName) && Directory.GetFileSystemEntries(directoryName).Length == 0)
							#region directory is empty
						{
							try
								#region might be used by some other program
							{
								Directory.Delete(directoryName);
							}
							#endregion
							catch (IOException)
								#region wasn't empty
							{ }
							#endregion
							catch (UnauthorizedAccessException)
								#region  not allowed
							{ }
							#endregion
						}
						#endregion
					}
					#endregion
				}
				#endregion

				this._disposedValue = true;
			}
			#endregion
		}
		#endregion
	}
	#endregion
}
