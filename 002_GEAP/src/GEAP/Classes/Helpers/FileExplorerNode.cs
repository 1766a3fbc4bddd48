/*
 * Builds tree nodes that mirror the folders and files under a directory for a tree model.
 * CreateFileHierarchy lazily yields one node per top-level folder and then per top-level file, and
 * each folder node is filled recursively with its own subfolders and files before it is yielded.
 * File nodes are leaves that work out their readable size on first request and cache it. Each node
 * checks on demand whether its path still exists on disk.
 */
using Aga.Controls.Tree;
using GEAP.StaticMethods.Locals;
using GEAP.StaticMethods.SafeCalls;
using System;
using System.IO;
using System.Collections.Generic;

namespace GEAP.Classes.Helpers
{
  internal abstract class FileExplorerNode : Node
  {
    public abstract bool Exists();

    internal string FullPath { get; }

    protected FileExplorerNode(string fullPath)
    {
      FullPath = fullPath;
      // Text is only the last path segment, so a path ending in a separator gives empty text.
      Text = Path.GetFileName(fullPath);
    }

    public void Delete()
    {
      Directories.DeleteDirectory(FullPath);
      // A node without a parent is removed on disk but stays in whatever collection holds it.
      Parent?.Nodes.Remove(this);
    }

    public static IEnumerable<FileExplorerNode> CreateFileHierarchy(string parentDir, TreeModel model)
    {
      // A missing directory yields an empty sequence instead of throwing, and because this is an
      // iterator nothing runs until enumeration starts.
      if (Directory.Exists(parentDir))
      {
        foreach (string dirName in Directory.GetDirectories(parentDir))
        {
          yield return buildNodesRecursively(dirName);
        }

        foreach (string fileName in Directory.GetFiles(parentDir))
        {
          yield return buildFromPath(fileName);
        }

        // Subfolders are added before files, so each folder lists its children in the same order
        // as the top level.
        FileExplorerDirectoryNode buildNodesRecursively(string dirName)
        {
          FileExplorerDirectoryNode dirNode = new FileExplorerDirectoryNode(dirName)
          {
            Model = model
          };

          foreach (string subDir in Directory.GetDirectories(dirName))
          {
            dirNode.Nodes.Add(buildNodesRecursively(subDir));
          }

          foreach (string file in Directory.GetFiles(dirName))
          {
            dirNode.Nodes.Add(buildFromPath(file));
          }

          return dirNode;
        }

        FileExplorerFileNode buildFromPath(string filePath)
        {

          return new FileExplorerFileNode(filePath)
          {
            Model = model
          };
        }
      }
    }
  }

  internal class FileExplorerFileNode : FileExplorerNode
  {
    private string _readableSize;

    public override bool IsLeaf => true;

    public string ReadableSize
    {
      get
      {
        // An empty cached value counts as not computed, so a size that comes back empty is looked
        // up again on every read.
        if (!string.IsNullOrEmpty(_readableSize))
          return _readableSize;

        return _readableSize = Directories.GetHumanReadableFileSize(FullPath, 2);
      }
    }

    public string Extension { get; }

    public FileExplorerFileNode(string fullPath) : base(fullPath)
    {
      // Lowercased and without the leading dot, e.g. "Data.TXT" gives "txt"; a file with no
      // extension gives "".
      Extension = Path.GetExtension(fullPath)?.ToLowerInvariant().TrimStart('.') ?? "";
    }

    public override bool Exists()
    {
      return File.Exists(FullPath);
    }
  }

  internal class FileExplorerDirectoryNode : FileExplorerNode
  {
    /// <summary>
    /// Counts loaded child nodes, not what is in the folder on disk.
    /// </summary>
    public bool IsEmpty => Nodes.Count == 0;

    public FileExplorerDirectoryNode(string fullPath) : base(fullPath) { }

    public override bool Exists()
    {
      return Directory.Exists(FullPath);
    }
  }
}
