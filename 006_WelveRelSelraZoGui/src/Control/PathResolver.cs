/*
 * Turns file paths into paths relative to a list of base folders and back again. ResolveToRelative
 * rewrites a path through ResolvePath, then tries the show path, the added base paths and the
 * cluster configuration folder in that order, keeping the first base the path lies under.
 * Unresolve goes the other way by looking for an existing file under the same bases in the same
 * order. The local share list is read once in the constructor and cleared by Dispose, after which
 * ResolvePath skips the share lookup.
 */
using System;
using System.Collections;
using System.IO;

namespace WelveRel.SelraZo.Gui.Control
{
	public class PathResolver : IDisposable
	{
		private ShareCollection _localShares;
		private IList _basePaths = new ArrayList();

		#region Constructor/Destructor

		public PathResolver()
		{
			_localShares = ShareCollection.LocalShares;
		}

		#endregion

		#region IDisposable members

		public void Dispose()
		{
			_localShares = null;
		}

		#endregion

		#region Methods

		public void AddBasePath(string basePath)
		{
			// Stored resolved and lower-cased; ResolveAgainstBasePath compares case-insensitively
			// and cuts the input path, so returned paths keep their own case.
			_basePaths.Add(ResolvePath(basePath).ToLower());
		}

		/// <summary>
		/// Resolves an absolute path (also local UNC path) to a relative path.
		/// </summary>
		public string ResolveToRelative(string path, string showPath)
		{
			// return path in case of no path
			if(path == null || path.Length == 0)
			{
				return path;
			}

			string resolvedPath = ResolvePath(path);
			ArrayList paths = new ArrayList();
			if(showPath != null) paths.Add(showPath);
			paths.AddRange(_basePaths);
			paths.Add(GetClusterConfigDirectory());
			// Against each base the raw path is tried first and the resolved form second; if no
			// base matches, the resolved form, not the input, is returned.
			foreach(string basePath in paths)
			{
				// resolve path against current base path
				string relativePath = ResolveAgainstBasePath(path, basePath);
				if(relativePath == null)
				{
					relativePath = ResolveAgainstBasePath(resolvedPath, basePath);
				}
						
				// is resolved path relative?
				if(relativePath != null)
				{
					resolvedPath = relativePath;
					break;
				}
			}

			return resolvedPath;
		}

		public string Unresolve(string relativePath, string showPath)
		{
			// return path in case of no path
			if(relativePath == null || relativePath.Length == 0)
			{
				return relativePath;
			}

			string resolvedPath = NormalizePath(relativePath);
			if(!Path.IsPathRooted(resolvedPath))
			{
				ArrayList paths = new ArrayList();
				if(showPath != null) paths.Add(showPath);
				paths.AddRange(_basePaths);
				paths.Add(GetClusterConfigDirectory());	
				foreach(string basePath in paths)
				{
					// Only an existing file counts; if none is found the normalized relative text
					// is returned unchanged.
					FileInfo f = new FileInfo(basePath + Path.DirectorySeparatorChar + resolvedPath);
					if(f.Exists)
					{
						resolvedPath = f.FullName;
						break;
					}
				}
			}

			return resolvedPath;
		}
		
		#endregion

		#region Private methods

		/// <summary>
		/// A relative configuration location is made full against the process's current directory
		/// before its folder is taken.
		/// </summary>
		private string GetClusterConfigDirectory()
		{
			return Path.GetDirectoryName(Path.GetFullPath(App.ClusterConfigFileLocation));
		}

		private string NormalizePath(string path)
		{
			return path.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
		}
		
		private string ResolvePath(string path)
		{
			bool mappedPath = false;
			string resolvedPath = NormalizePath(path);

			// is path on shared drive => use UNC path
			if(_localShares != null)
			{
				foreach(Share share in _localShares)
				{
					if (share.IsFileSystem && share.MatchesPath(path))
					{
						string sPath = ((FileSystemInfo)share.Root).FullName;
						// The text after the share root's length is appended to that root, with
						// one separator inserted only when neither side supplies one.
						string restPath = path.Substring(sPath.Length);
						resolvedPath = sPath;
						if(!resolvedPath.EndsWith(Path.DirectorySeparatorChar.ToString()) && 
							!restPath.StartsWith(Path.DirectorySeparatorChar.ToString()))
						{
							resolvedPath += Path.DirectorySeparatorChar;
						}

						resolvedPath += restPath;
						mappedPath = true;

						// use first matching share
						break;
					}
				}
			}

			// no matching share was found
			if(!mappedPath)
			{
				// on windows replace device letter with UNC path
				string pathRoot = Path.GetPathRoot(path);
				if(pathRoot != null && pathRoot.Length > 0)
				{
					string resolvedUnc = ShareCollection.PathToUnc(path);
					if(resolvedUnc != null && resolvedUnc.Length > 0)
					{
						resolvedPath = NormalizePath(resolvedUnc);
						// When the input is just a drive root such as C:\, the result keeps a
						// trailing separator.
						if(path.Equals(pathRoot) && 
							!resolvedPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
						{
							resolvedPath += Path.DirectorySeparatorChar;
						}
					}
				}
			}

			return resolvedPath;
		}

		private string ResolveAgainstBasePath(string path, string basePath)
		{
			string relativePath = null;
			// Matches only at a folder boundary: base C:\show with C:\shows\a.wav leaves
			// "s\a.wav", which has no leading separator and is rejected, while C:\show\a.wav
			// yields "a.wav" once all leading separators are stripped.
			if(path.Length >= basePath.Length && path.Substring(0, basePath.Length).ToLower().Equals(basePath.ToLower()))
			{
				relativePath = path.Substring(basePath.Length);
				if(relativePath.StartsWith(Path.DirectorySeparatorChar.ToString()))
				{
					while(relativePath.StartsWith(Path.DirectorySeparatorChar.ToString()))
					{
						relativePath = relativePath.Substring(1);
					}
				}
				else
				{
					// reset to avoid that a substring of a basePath leads to a relative path
					relativePath = null;
				}
			}

			return relativePath;
		}

		#endregion
	}
}
