/*
 * Static helpers for file-system chores on Windows: showing paths in the shell, finding MIME types
 * and extensions, deleting and copying directory trees, building unique or URI-derived file names,
 * building file-dialog filter strings, and reading and writing zip entries. The MIME code has two
 * sources: the urlmon FindMimeFromData call, which sniffs at most the first 4096 bytes of content,
 * and the HKEY_CLASSES_ROOT registry. ConvertMimeTypeToExtension caches its registry lookups in a
 * shared concurrent dictionary. The deletion helpers use GetFilesRecursive to list every file
 * first and only then remove subdirectories. The three zip CreateEntry overloads all end in the
 * Stream overload.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Win32;


namespace Common
{
  public static class FileSystemHelper
  {
    /// <summary>
    /// Runs once before first use of the class and sets up the shared fields: the compiled regex
    /// used by GetLastDirectoryName, the characters CreateFileNameForUri replaces, and the MIME
    /// cache.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static FileSystemHelper()
    {
      // RegexOptions.Compiled makes construction costlier but speeds every later match; the
      // instance is shared by all callers.
      LastDirectoryNameRegex = new Regex(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3302), RegexOptions.Compiled);
      // These are the characters Windows forbids in file names; CreateFileNameForUri swaps each
      // one for an underscore.
      ReservedCharacters = new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };
      MimeTypeExtensionCache = new ConcurrentDictionary<string, string>();
    }

    // Methods

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SelectInFileExplorer(string path)
    {
      // Accepts either a file or a directory path; both checks must fail before
      // FileNotFoundException is thrown.
      if (string.IsNullOrWhiteSpace(path))
      {
        throw new ArgumentNullOrWhiteSpaceException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(582));
      }
      if (!File.Exists(path) && !Directory.Exists(path))
      {
        throw new FileNotFoundException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2418), path);
      }
      // The path is formatted into an argument string for the same executable that
      // OpenInFileExplorer starts; Process.Start returns without waiting for that program.
      string arguments = string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2486), path);
      Process.Start(new ProcessStartInfo(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2514), arguments));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void OpenInFileExplorer(string directory)
    {
      // Unlike SelectInFileExplorer, only an existing directory is accepted, and the path is
      // passed directly as the argument.
      if (string.IsNullOrWhiteSpace(directory))
      {
        throw new ArgumentNullOrWhiteSpaceException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2542));
      }
      if (!Directory.Exists(directory))
      {
        throw new DirectoryNotFoundException(string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2564), directory));
      }
      Process.Start(new ProcessStartInfo(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2514), directory));
    }

    [DllImport("urlmon.dll", EntryPoint = "FindMimeFromData", CharSet=CharSet.Unicode, ExactSpelling=true)]
    private static extern int FindMimeFromData(IntPtr pBC, [MarshalAs(UnmanagedType.LPWStr)] string pwzUrl, [MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.I1, SizeParamIndex=3)] byte[] pBuffer, int cbSize, [MarshalAs(UnmanagedType.LPWStr)] string pwzMimeProposed, int dwMimeFlags, out IntPtr ppwzMimeOut, int dwReserverd);

    /// <summary>
    /// Finds an extension by reading a value under the registry key built from the MIME type,
    /// memoizing each answer in MimeTypeExtensionCache.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string ConvertMimeTypeToExtension(string mimeType)
    {
      if (string.IsNullOrWhiteSpace(mimeType))
      {
        throw new ArgumentNullOrWhiteSpaceException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2628));
      }
      // The formatted registry key is also the cache key, so MIME types that differ only in letter
      // case get separate entries.
      string key = string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2648), mimeType);
      string result;
      // An unknown MIME type yields an empty string, and that result is cached too, so the
      // registry is not queried again for it. Two threads that miss together may both query the
      // registry; both write the same value, so the later write does no harm.
      if (!FileSystemHelper.MimeTypeExtensionCache.TryGetValue(key, out result))
      {
        // A missing key or value ends the null-conditional chain, and the null then becomes an
        // empty string.
        result = (Registry.ClassesRoot.OpenSubKey(key, false)?.GetValue(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2712), null)?.ToString() ?? string.Empty);
        FileSystemHelper.MimeTypeExtensionCache[key] = result;
      }
      return result;
    }

    /// <summary>
    /// The file path goes in as the URL argument of FindMimeFromData, so the name can take part in
    /// detection together with the content bytes; GetMimeTypeFromBytes passes null there and relies
    /// on content alone.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetMimeTypeFromFile(string file)
    {
      if (string.IsNullOrWhiteSpace(file))
      {
        throw new ArgumentNullOrWhiteSpaceException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2734));
      }
      if (!File.Exists(file))
      {
        throw new FileNotFoundException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2746), file);
      }
      // Only the first 4096 bytes are read; the length is capped before it is cast to int.
      int byteCount = (int)Math.Min(new FileInfo(file).Length, 4096L);
      if (byteCount > 4096)
      {
        byteCount = 4096;
      }
      FileStream fileStream = File.OpenRead(file);
      byte[] buffer = new byte[byteCount];
      // A single Read may return fewer than byteCount bytes; any unread tail stays zero in the buffer
      // passed to FindMimeFromData.
      fileStream.Read(buffer, 0, byteCount);
      fileStream.Close();
      IntPtr ppwzMimeOut;
      // A nonzero HRESULT means failure and becomes the matching .NET exception; on success
      // ppwzMimeOut points to a string allocated by urlmon.
      int hresult = FileSystemHelper.FindMimeFromData(IntPtr.Zero, file, buffer, byteCount, null, 0, out ppwzMimeOut, 0);
      if (hresult != 0)
      {
        throw Marshal.GetExceptionForHR(hresult);
      }
      // The unmanaged string is copied into a managed one before FreeCoTaskMem releases it;
      // reversing these two steps would read freed memory.
      string mimeType = Marshal.PtrToStringUni(ppwzMimeOut);
      Marshal.FreeCoTaskMem(ppwzMimeOut);
      return mimeType;
    }

    /// <summary>
    /// Same detection as GetMimeTypeFromFile, but for an in-memory buffer; null and empty arrays
    /// are rejected with separate exceptions.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetMimeTypeFromBytes(byte[] data)
    {
      if (data == null)
      {
        throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1098));
      }
      if (data.Length == 0)
      {
        throw new ArgumentEmptyException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1098));
      }
      int byteCount = data.Length;
      // Only a prefix of at most 4096 bytes is passed on. A 10000-byte array is copied into a
      // 4096-byte buffer, while a 100-byte array is copied whole.
      if (byteCount > 4096)
      {
        byteCount = 4096;
      }
      byte[] buffer = new byte[byteCount];
      Array.Copy(data, buffer, byteCount);
      IntPtr ppwzMimeOut;
      int hresult = FileSystemHelper.FindMimeFromData(IntPtr.Zero, null, buffer, byteCount, null, 0, out ppwzMimeOut, 0);
      if (hresult != 0)
      {
        throw Marshal.GetExceptionForHR(hresult);
      }
      string mimeType = Marshal.PtrToStringUni(ppwzMimeOut);
      Marshal.FreeCoTaskMem(ppwzMimeOut);
      return mimeType;
    }

    /// <summary>
    /// Registry lookup like ConvertMimeTypeToExtension, but without the cache and without throwing:
    /// blank input, a missing key or value, and any exception all return null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetExtensionForMimeType(string contentType)
    {
      if (string.IsNullOrWhiteSpace(contentType))
      {
        return null;
      }
      try
      {
        RegistryKey classesRoot = Registry.ClassesRoot;
        classesRoot = classesRoot.OpenSubKey(new StringBuilder(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2778)).Append(contentType).ToString(), false);
        if (classesRoot != null)
        {
          // A non-string registry value fails the cast; the catch below turns that into a null
          // result.
          return (string)classesRoot.GetValue(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2712), null);
        }
      }
      catch
      {
      }
      return null;
    }

    /// <summary>
    /// Returns true only when an existing file was deleted. A missing path, a directory path, or a
    /// delete that throws (locked file, no access) all return false. Only a blank path throws.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool TryDelete(string path)
    {
      if (string.IsNullOrWhiteSpace(path))
      {
        throw new ArgumentNullOrWhiteSpaceException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(582));
      }
      try
      {
        if (File.Exists(path))
        {
          File.Delete(path);
          return true;
        }
      }
      catch
      {
      }
      return false;
    }

    /// <summary>
    /// Returns true only when an existing directory was deleted. With recursive set to false, a
    /// non-empty directory makes Directory.Delete throw, and the method returns false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool TryDeleteDirectory(string path, bool recursive = true)
    {
      if (string.IsNullOrWhiteSpace(path))
      {
        throw new ArgumentNullOrWhiteSpaceException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(582));
      }
      try
      {
        if (Directory.Exists(path))
        {
          Directory.Delete(path, recursive);
          return true;
        }
      }
      catch
      {
      }
      return false;
    }

    /// <summary>
    /// Deletion runs in three steps: every file at any depth, then each immediate subdirectory
    /// (recursively), then the root itself. By that point the root is empty, so the final
    /// non-recursive Delete can succeed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DeleteRecursive(string directoryPath)
    {
      if (string.IsNullOrWhiteSpace(directoryPath))
      {
        throw new ArgumentNullOrWhiteSpaceException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2836));
      }
      if (!Directory.Exists(directoryPath))
      {
        throw new DirectoryNotFoundException();
      }
      // Any exception stops the method at once, leaving whatever was already deleted gone and the
      // rest in place.
      string[] filesRecursive = FileSystemHelper.GetFilesRecursive(directoryPath);
      for (int i = 0; i < filesRecursive.Length; i++)
      {
        string path = filesRecursive[i];
        File.Delete(path);
      }
      string[] directories = Directory.GetDirectories(directoryPath);
      for (int i = 0; i < directories.Length; i++)
      {
        string subdirectoryPath = directories[i];
        Directory.Delete(subdirectoryPath, true);
      }
      Directory.Delete(directoryPath);
    }

    /// <summary>
    /// Empties a directory but keeps the directory itself. Each file and subdirectory is deleted on
    /// its own, and failures are swallowed, so one locked file does not stop the rest from being
    /// removed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TryDeleteDirectoryContentRecursive(string directoryPath)
    {
      if (string.IsNullOrWhiteSpace(directoryPath))
      {
        throw new ArgumentNullOrWhiteSpaceException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2836));
      }
      if (!Directory.Exists(directoryPath))
      {
        throw new DirectoryNotFoundException();
      }
      string[] filesRecursive = FileSystemHelper.GetFilesRecursive(directoryPath);
      for (int i = 0; i < filesRecursive.Length; i++)
      {
        string path = filesRecursive[i];
        try
        {
          File.Delete(path);
        }
        catch
        {
        }
      }
      // A subdirectory whose file could not be deleted above is tried again by the recursive
      // Delete, and it stays in place if that also fails.
      string[] directories = Directory.GetDirectories(directoryPath);
      for (int i = 0; i < directories.Length; i++)
      {
        string subdirectoryPath = directories[i];
        try
        {
          Directory.Delete(subdirectoryPath, true);
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Returns the value of the named group from LastDirectoryNameRegex, or null when the path does
    /// not match.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetLastDirectoryName(string directoryPath)
    {
      if (string.IsNullOrWhiteSpace(directoryPath))
      {
        throw new ArgumentNullOrWhiteSpaceException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2836));
      }
      Match match = LastDirectoryNameRegex.Match(directoryPath);
      if (match.Success)
      {
        return match.Groups[MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2866)].Value;
      }
      return null;
    }

    /// <summary>
    /// Builds a file-dialog filter entry from a display name and one or more extensions. Every
    /// extension is first normalized: one leading prefix string is dropped if present, and a fixed
    /// prefix string is then prepended. The results are joined and formatted together with the
    /// name.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string DialogFilter(string name, params string[] extensions)
    {
      if (string.IsNullOrWhiteSpace(name))
      {
        throw new ArgumentNullOrWhiteSpaceException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2866));
      }
      // A null array rather than an empty one is not checked here and fails on the Length access.
      if (extensions.Length == 0)
      {
        throw new ArgumentEmptyException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2878));
      }
      int i = 0;
      while (i < extensions.Length)
      {
        string extension = extensions[i];
        if (string.IsNullOrWhiteSpace(extension))
        {
          throw new ArgumentNullOrWhiteSpaceException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2878));
        }
        // The caller's extensions array is rewritten in place, so after the call a caller-owned
        // array holds the normalized patterns.
        if (extension.StartsWith(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2902)))
        {
          extensions[i] = extension.Substring(1, extension.Length - 1);
        }
        extensions[i] = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2908) + extensions[i];
        i++;
      }
      string patterns = string.Join(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2916), extensions);
      return string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2922), name, patterns);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string CombineDialogFilters(params string[] filters)
    {
      // Joins entries built by DialogFilter into a single filter string; an empty array throws,
      // and a single filter is returned unchanged.
      if (filters.Length == 0)
      {
        throw new ArgumentEmptyException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2952));
      }
      return string.Join(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2970), filters);
    }

    /// <summary>
    /// Returns a name that is not yet in names and records it there, so repeated calls with the
    /// same list always give distinct results. If "report.txt" is taken, the loop tries "report" +
    /// separator + "1" + ".txt", then "…2…", and so on until one is free.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string CreateFileName(string desiredName, List<string> names)
    {
      if (string.IsNullOrWhiteSpace(desiredName))
      {
        throw new ArgumentNullOrWhiteSpaceException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2976));
      }
      if (names == null)
      {
        throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3002));
      }
      // Trimming happens before the first lookup, so " a.txt " and "a.txt" are treated as the same
      // name. The comparison is List.Contains, which is case-sensitive.
      desiredName = desiredName.Trim();
      string fileName = desiredName;
      int i = 1;
      while (names.Contains(fileName))
      {
        // Stem and extension come from desiredName on every pass, not from the previous candidate,
        // so counters replace one another instead of piling up.
        string extension = Path.GetExtension(desiredName);
        string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(desiredName);
        fileName = string.Concat(new object[]
        {
          fileNameWithoutExtension,
          MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3016),
          i,
          extension
        });
        i++;
      }
      names.Add(fileName);
      return fileName;
    }

    /// <summary>
    /// Each filter runs its own search over the whole tree. A file matched by two filters appears
    /// twice, and results are grouped by filter order.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string[] SearchFiles(string directoryPath, params string[] filters)
    {
      if (string.IsNullOrWhiteSpace(directoryPath))
      {
        throw new ArgumentNullOrWhiteSpaceException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2836));
      }
      if (!Directory.Exists(directoryPath))
      {
        throw new DirectoryNotFoundException(directoryPath);
      }
      if (filters.Length == 0)
      {
        throw new ArgumentEmptyException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2952));
      }
      List<string> list = new List<string>();
      for (int i = 0; i < filters.Length; i++)
      {
        string filter = filters[i];
        list.AddRange(Directory.GetFiles(directoryPath, filter, SearchOption.AllDirectories));
      }
      return list.ToArray();
    }

    /// <summary>
    /// Depth-first listing: the directory's own files come first, then the full contents of each
    /// subdirectory in the order Directory.GetDirectories returns them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string[] GetFilesRecursive(string directoryPath)
    {
      if (string.IsNullOrWhiteSpace(directoryPath))
      {
        throw new ArgumentNullOrWhiteSpaceException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2836));
      }
      if (!Directory.Exists(directoryPath))
      {
        throw new DirectoryNotFoundException();
      }
      List<string> list = new List<string>();
      string[] files = Directory.GetFiles(directoryPath);
      for (int i = 0; i < files.Length; i++)
      {
        string item = files[i];
        list.Add(item);
      }
      string[] directories = Directory.GetDirectories(directoryPath);
      for (int i = 0; i < directories.Length; i++)
      {
        string subdirectoryPath = directories[i];
        // Each recursive call checks again that its directory exists, so a subdirectory removed
        // during the walk raises DirectoryNotFoundException.
        list.AddRange(FileSystemHelper.GetFilesRecursive(subdirectoryPath));
      }
      return list.ToArray();
    }

    /// <summary>
    /// Copies a tree recursively, merging into the destination: destination files with the same
    /// name are overwritten, and extra destination files are kept.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CopyDirectory(string source, string destination)
    {
      if (string.IsNullOrWhiteSpace(source))
      {
        throw new ArgumentNullOrWhiteSpaceException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1182));
      }
      if (!Directory.Exists(source))
      {
        throw new DirectoryNotFoundException(string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3022), source));
      }
      if (string.IsNullOrWhiteSpace(destination))
      {
        throw new ArgumentNullOrWhiteSpaceException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3098));
      }
      // A trailing separator is added so the destination always ends with one; the Path.Combine
      // calls below then join entry names onto it.
      if (!destination.EndsWith(Path.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture), StringComparison.Ordinal))
      {
        destination += Path.DirectorySeparatorChar;
      }
      if (!Directory.Exists(destination))
      {
        Directory.CreateDirectory(destination);
      }
      string[] fileSystemEntries = Directory.GetFileSystemEntries(source);
      for (int i = 0; i < fileSystemEntries.Length; i++)
      {
        string entryPath = fileSystemEntries[i];
        if (Directory.Exists(entryPath))
        {
          // The child destination is built from the entry's last path segment and has no trailing
          // separator; the recursive call adds one.
          FileSystemHelper.CopyDirectory(entryPath, Path.Combine(destination, Path.GetFileName(entryPath)));
        }
        else
        {
          File.Copy(entryPath, Path.Combine(destination, Path.GetFileName(entryPath)), true);
        }
      }
    }

    /// <summary>
    /// Each call yields a new GUID-named path under the system temp folder. With create set to
    /// false, only the path is returned and nothing is created on disk.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetTempPath(bool create)
    {
      string tempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
      if (create)
      {
        Directory.CreateDirectory(tempPath);
      }
      return tempPath;
    }

    /// <summary>
    /// Builds a file name from a non-file URI's scheme, host, path and query; any fragment is left
    /// out because GetLeftPart(Query) stops before it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string CreateFileNameForUri(Uri uri, string extension)
    {
      if (uri == null)
      {
        throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3124));
      }
      if (uri.IsFile)
      {
        throw new ArgumentException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3134));
      }
      if (string.IsNullOrWhiteSpace(extension))
      {
        throw new ArgumentNullOrWhiteSpaceException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3172));
      }
      // One leading prefix string is removed here, as in DialogFilter, before the extension is
      // formatted onto the name.
      if (extension.StartsWith(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2902)))
      {
        extension = extension.Substring(1, extension.Length - 1);
      }
      string schemePrefix = uri.GetLeftPart(UriPartial.Scheme);
      string addressWithQuery = uri.GetLeftPart(UriPartial.Query);
      // The scheme prefix is cut off the front of the address, and the rest is lowercased. For
      // "host/a/b.html?x=1", the steps below give "host-a-b_html_x=1" after the scheme and
      // separator.
      string fileName = uri.Scheme + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3016) + addressWithQuery.Substring(schemePrefix.Length, addressWithQuery.Length - schemePrefix.Length).ToLowerInvariant();
      // Dots go first, so none remain to be read as extension separators; slashes become dashes so
      // path segments stay apart.
      fileName = fileName.Replace('.', '_');
      fileName = fileName.Replace('/', '-');
      char[] reservedCharacters = FileSystemHelper.ReservedCharacters;
      for (int i = 0; i < reservedCharacters.Length; i++)
      {
        char reservedChar = reservedCharacters[i];
        fileName = fileName.Replace(reservedChar, '_');
      }
      // Trailing characters are trimmed until the last one matches TextWithoutUnderscoreRegex;
      // fileName.Last throws if every character is removed.
      while (!TextHelper.TextWithoutUnderscoreRegex.IsMatch(fileName.Last<char>().ToString(CultureInfo.InvariantCulture)))
      {
        fileName = fileName.Substring(0, fileName.Length - 1);
      }
      // The trimmed name and the extension are formatted into the final file name.
      return string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3194), fileName, extension);
    }

    /// <summary>
    /// Decides whether a file looks like XML from its first five bytes only. FileShare.ReadWrite
    /// allows the file to be opened while another process has it open for writing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsXml(string path)
    {
      if (string.IsNullOrWhiteSpace(path))
      {
        throw new ArgumentNullOrWhiteSpaceException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(582));
      }
      if (!File.Exists(path))
      {
        throw new FileNotFoundException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(2746), path);
      }
      byte[] header;
      using (FileStream fileStream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
      {
        header = fileStream.ReadStream(5, null);
      }
      // A file shorter than five bytes, including an empty one, is reported as not XML without
      // calling TextHelper.IsXml.
      if (header.Length < 5)
      {
        return false;
      }
      // The header is decoded with Encoding.Default, the system's default encoding, before the
      // text test is applied.
      return TextHelper.IsXml(Encoding.Default.GetString(header));
    }

    /// <summary>
    /// Returns everything from the last dot onward, dot included. "*.txt" gives ".txt", and
    /// "Images|*.png" gives ".png".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetExtensionFromFilter(string filter)
    {
      if (string.IsNullOrWhiteSpace(filter))
      {
        throw new ArgumentNullOrWhiteSpaceException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3212));
      }
      int dotIndex = filter.LastIndexOf('.');
      return filter.Substring(dotIndex, filter.Length - dotIndex);
    }

    /// <summary>
    /// Adds an entry and copies the source stream into it. The source stream is left open and
    /// remains owned by the caller.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntry(this ZipArchive zip, string entryName, Stream stream)
    {
      if (zip == null)
      {
        throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3228));
      }
      if (string.IsNullOrWhiteSpace(entryName))
      {
        throw new ArgumentNullOrWhiteSpaceException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3238));
      }
      if (stream == null)
      {
        throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3260));
      }
      // Disposing the entry stream completes the entry. In ZipArchiveMode.Create, only one entry
      // stream may be open at a time, so it must be closed before the next entry is added.
      using (Stream entryStream = zip.CreateEntry(entryName).Open())
      {
        stream.CopyStream(entryStream);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntry(this ZipArchive zip, string entryName, byte[] data)
    {
      if (zip == null)
      {
        throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3228));
      }
      if (string.IsNullOrWhiteSpace(entryName))
      {
        throw new ArgumentNullOrWhiteSpaceException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3238));
      }
      if (data == null)
      {
        throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1098));
      }
      // The array is wrapped in a MemoryStream and passed to the Stream overload, which writes the
      // entry.
      zip.CreateEntry(entryName, new MemoryStream(data));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntry(this ZipArchive zip, string entryName, string text, Encoding encoding = null)
    {
      if (zip == null)
      {
        throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3228));
      }
      if (string.IsNullOrWhiteSpace(entryName))
      {
        throw new ArgumentNullOrWhiteSpaceException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3238));
      }
      if (text == null)
      {
        throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3276));
      }
      // With no encoding given, UTF-8 is used; Encoding.GetBytes writes no byte-order mark.
      encoding = (encoding ?? Encoding.UTF8);
      zip.CreateEntry(entryName, new MemoryStream(encoding.GetBytes(text)));
    }

    /// <summary>
    /// Copies an entry's decompressed content into the caller's stream, then calls ResetStream on
    /// that stream.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Extract(this ZipArchiveEntry entry, Stream stream)
    {
      if (entry == null)
      {
        throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3288));
      }
      if (stream == null)
      {
        throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3260));
      }
      entry.Open().CopyStream(stream);
      stream.ResetStream();
    }

    // Static Fields
    private static readonly Regex LastDirectoryNameRegex;
    /// <summary>
    /// Public and mutable: code outside this class can change the array elements, which changes
    /// which characters CreateFileNameForUri replaces.
    /// </summary>
    public static readonly char[] ReservedCharacters;
    /// <summary>
    /// Keyed by the formatted registry path. Entries are never removed, so every distinct MIME type
    /// looked up stays cached for the life of the process.
    /// </summary>
    private static readonly ConcurrentDictionary<string, string> MimeTypeExtensionCache;
  }
}
