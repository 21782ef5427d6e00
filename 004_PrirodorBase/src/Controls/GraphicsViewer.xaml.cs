/*
 * Shows a picture in a user control, taken from a local file path, from a URL, or from raw bytes
 * paired with a URL-like Source. Once the control has loaded, and on each later change to Source
 * or SourceBytes, Load first turns the input into a local file: a local path is used as it is,
 * while bytes or downloaded content are written to an app temp file. TryLoadImage then builds the
 * scaled image and reads the file's shell metadata, and an error control is shown if that fails.
 * The previously shown temp file is deleted once a newer load finishes. Save and the menu handlers
 * work on the file currently shown.
 */
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Base.Net;
using Common;
using Common.Res;
using Common.WPF;
using Microsoft.WindowsAPICodePack.Shell;
using Microsoft.WindowsAPICodePack.Shell.PropertySystem;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Prirodor.Base.Controls
{
    public partial class GraphicsViewer : UserControl
    {
        /// <summary>
        /// Source and SourceBytes share one change callback, so setting either starts a reload once
        /// the control has loaded.
        /// </summary>
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(string), typeof(GraphicsViewer), new PropertyMetadata(new PropertyChangedCallback(OnSourcePropertyChanged)));

        /// <summary>
        /// When not null and non-empty, these bytes are shown in place of reading Source, though
        /// Source still supplies the file name and extension.
        /// </summary>
        public static readonly DependencyProperty SourceBytesProperty = DependencyProperty.Register("SourceBytes", typeof(IEnumerable<byte>), typeof(GraphicsViewer), new PropertyMetadata(new PropertyChangedCallback(OnSourcePropertyChanged)));

        /// <summary>
        /// Filled from the shell properties of the shown file after a successful image load, and
        /// passed to the image info window.
        /// </summary>
        public static readonly DependencyProperty MetadataProperty = DependencyProperty.Register("Metadata", typeof(ShellProperties), typeof(GraphicsViewer));

        /// <summary>
        /// Stays false until the Loaded handler has run the first load, so property changes made
        /// earlier only store their values and that first load picks them up.
        /// </summary>
        private bool _isLoaded;
        /// <summary>
        /// Local file of the picture last finished loading, whether it displayed or not; it may be
        /// an app temp file.
        /// </summary>
        private string _currentPath;
        private string _currentFileName;
        private BitmapImage _currentBitmap;
        /// <summary>
        /// File of the previous finished load, deleted when the next load finishes if it lies in
        /// app temp.
        /// </summary>
        private string _previousPath;
        private readonly INetProvider _netProvider;
        private readonly IAppTemp _appTemp;
        private readonly IResourcesCache _resourceCache;
        private readonly ITaskWorkerFactory _taskWorkerFactory;

        public string Source
        {
            get { return GetValue(SourceProperty) as string; }
            set { SetValue(SourceProperty, value); }
        }

        public IEnumerable<byte> SourceBytes
        {
            get { return GetValue(SourceBytesProperty) as IEnumerable<byte>; }
            set { SetValue(SourceBytesProperty, value); }
        }

        public ShellProperties Metadata
        {
            get { return GetValue(MetadataProperty) as ShellProperties; }
            set { SetValue(MetadataProperty, value); }
        }

        /// <summary>
        /// Bitmap from the last successful TryLoadImage; a later failed load leaves the earlier
        /// bitmap here.
        /// </summary>
        public BitmapImage Bitmap
        {
            get { return _currentBitmap; }
        }

        /// <summary>
        /// Services are resolved from Locator before InitializeComponent, so the fields are set
        /// before any property callback can start a load.
        /// </summary>
        public GraphicsViewer()
        {
            _netProvider = Locator.Instance.GetInstance<INetProvider>();
            _appTemp = Locator.Instance.GetInstance<IAppTemp>();
            _resourceCache = Locator.Instance.GetInstance<IResourcesCache>();
            _taskWorkerFactory = Locator.Instance.GetInstance<ITaskWorkerFactory>();
            this.InitializeComponent();
            this.Loaded += GraphicsViewer_Loaded;
        }

        /// <summary>
        /// Throws when Source is empty; otherwise copies _currentPath to the path picked in the
        /// save dialog, overwriting an existing file, with _currentFileName as the suggested name.
        /// </summary>
        public void Save()
        {
            if (string.IsNullOrEmpty(this.Source))
                throw new InvalidOperationException("Source property is null or empty");

            _taskWorkerFactory.Create(CommonResources.Title_GraphicsViewer, TaskWorkerAction.Export)
                              .SetPremiumFeature()
                              .SaveFileDialog(LocationGroup.Image, CommonResources.FileDialog_SaveAs, DialogFilters.All, _currentFileName)
                              .DoWork((w, p) =>
                              {
                                  File.Copy(_currentPath, p, true);
                              })
                              .SelectInFileExplorer()
                              .Run();
        }

        private void GraphicsViewer_Loaded(object sender, RoutedEventArgs e)
        {
            this.Load();
            _isLoaded = true;
        }

        /// <summary>
        /// An empty Source returns at once and leaves the current content. Otherwise Source and
        /// SourceBytes are captured into locals so the worker and the finish check use this call's
        /// values, and a loading control is shown until OnFinish runs.
        /// </summary>
        private void Load()
        {
            if (string.IsNullOrEmpty(this.Source))
                return;

            string error = null;
            long contentLength = 0;
            // The worker fills these locals, not the shared fields, because a later load may
            // overlap this one; OnFinish copies them to the fields only for a current load.
            string path = null, fileName = null;
            var bytes = this.SourceBytes;
            var source = this.Source;
            this.Content = new LoadingControl();

            _taskWorkerFactory.Create(CommonResources.Title_GraphicsViewer, TaskWorkerAction.None)
                              .SetQuiet()
                              .DoWork((w, p) =>
                              {
                                  // The temp file takes its extension from the file name read off
                                  // Source parsed as a URI, and the length is the byte count.
                                  if (bytes != null && bytes.Any())
                                  {
                                      var url = new Uri(source);
                                      fileName = url.GetFileName();
                                      var extension = Path.GetExtension(fileName);
                                      path = _appTemp.GetFileName(extension);
                                      File.WriteAllBytes(path, bytes.ToArray());
                                      contentLength = bytes.Count();
                                      return;
                                  }

                                  // A local file is used in place rather than copied, and its
                                  // length comes from the file system, so an empty file leads to
                                  // the error view.
                                  if (source.IsFilePath())
                                  {
                                      if (!File.Exists(source))
                                          throw new FileNotFoundException("Graphics file does not exists", source);

                                      path = source;
                                      fileName = Path.GetFileName(source);
                                      var info = new FileInfo(path);
                                      contentLength = info.Length;
                                      return;
                                  }

                                  Uri uri = new Uri(source);
                                  byte[] data;

                                  // The cache is keyed by the URI string. A download happens only
                                  // on a miss, and its result is stored for later loads.
                                  if (!_resourceCache.GetContentBytes(uri.ToString(), out data))
                                  {
                                      data = _netProvider.DownloadBytes(UrlLogSource.Utilization, uri).Result;
                                      _resourceCache.AddContentBytes(uri.ToString(), data);
                                  }

                                  fileName = uri.GetFileName();
                                  var ext = Path.GetExtension(fileName);
                                  path = _appTemp.GetFileName(ext);
                                  File.WriteAllBytes(path, data);
                                  contentLength = data.Length;
                              })
                              .OnFinish(args => 
                              {
                                  // A load overtaken by a later Source or SourceBytes is dropped, so
                                  // it neither shows its picture nor deletes the current file. An
                                  // empty Source starts no load and leaves this one to finish.
                                  if (!string.IsNullOrEmpty(this.Source) && (source != this.Source || bytes != this.SourceBytes))
                                      return;

                                  _currentPath = path;
                                  _currentFileName = fileName;
                                  // With a zero length, TryLoadImage is skipped and error is still
                                  // null, so the error text has no detail appended.
                                  if (contentLength <= 0 || !this.TryLoadImage(out error))
                                      this.ShowErrorContent(error);

                                  // The previous file is removed only after the new one has become
                                  // current, and a path outside app temp is kept.
                                  if (_previousPath != null && _appTemp.IsFromTemp(_previousPath))
                                      _appTemp.DeleteFile(_previousPath);

                                  _previousPath = _currentPath;
                              })
                              .Run();
        }

        /// <summary>
        /// Appends the error message after a colon when there is one; otherwise only the generic
        /// text is shown.
        /// </summary>
        private void ShowErrorContent(string errorContent)
        {
            var errorControl = new ErrorControl();
            errorControl.Text = CommonResources.GraphicsViewer_Text_CantLoadImage;

            if (!string.IsNullOrEmpty(errorContent))
                errorControl.Text += ": " + errorContent;

            this.Content = errorControl;
        }

        /// <summary>
        /// MaxWidth and MaxHeight equal the pixel size and StretchDirection is DownOnly, so the
        /// image shrinks to fit but is never enlarged. Any exception from decoding or from reading
        /// shell properties returns false with its message. The image may already be the content at
        /// that point, and the caller then replaces it with the error control.
        /// </summary>
        private bool TryLoadImage(out string error)
        {
            try
            {
                var image = new MultiSizeImage();
                image.SnapsToDevicePixels = true;

                _currentBitmap = new System.Windows.Media.Imaging.BitmapImage(new Uri(_currentPath));
                image.Source = _currentBitmap;
                image.Stretch = System.Windows.Media.Stretch.Uniform;
                image.StretchDirection = StretchDirection.DownOnly;
                image.MaxWidth = _currentBitmap.PixelWidth;
                image.MaxHeight = _currentBitmap.PixelHeight;
                System.Windows.Media.RenderOptions.SetBitmapScalingMode(image, System.Windows.Media.BitmapScalingMode.HighQuality);
                System.Windows.Media.RenderOptions.SetEdgeMode(image, System.Windows.Media.EdgeMode.Aliased);
                this.Content = image;

                ShellObject shellFile = ShellObject.FromParsingName(_currentPath);
                this.Metadata = shellFile.Properties;
                error = null;
                return true;
            }
            catch (Exception exc)
            {
                error = exc.Message;
                return false;
            }
        }

        /// <summary>
        /// Forwards to the instance method for both registered properties.
        /// </summary>
        private static void OnSourcePropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            ((GraphicsViewer)dependencyObject).OnSourcePropertyChanged();
        }

        /// <summary>
        /// Changes made before the first Loaded event are ignored here, because
        /// GraphicsViewer_Loaded loads the current values.
        /// </summary>
        private void OnSourcePropertyChanged()
        {
            if (_isLoaded)
                Load();
        }

        private void MenuItemSaveAs_Click(object sender, RoutedEventArgs e)
        {
            this.Save();
        }

        private void MenuItemImageInfo_Click(object sender, RoutedEventArgs e)
        {
            ImageExifWindow.Open(this.Source, this.Metadata);
        }
    }
}
