/*
 * Abstract base for workers that take one string input, such as a URL or a path, and expose Start,
 * Stop and Browse commands for UI binding. A worker may be connected to an IUrlInput control; when
 * connected, input validation and history go through that control, and otherwise through
 * UIHelper.ValidateUrlInput using the worker's input type. During a run, subclasses record a URL
 * status through UpdateUrlInput. That status is held in fields and pushed to the control on the
 * next progress report or at finish. OnWorkerStart resets the held status for each run.
 * SetupBrowseCommand must be called before Browse can execute.
 */
using System;

using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Base.Options;
using Prirodor.Base.Net;
using Prirodor.Base.UI;
using Prirodor.API.Http;

using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;

using Common;
using Common.WPF;

namespace Prirodor.Logic.Implementations.Core
{
    /// <summary>
    /// String 输出工具执行。
    /// </summary>
    /// <typeparam name="TProgressType">运行进度状态的类型</typeparam>
    /// <typeparam name="TResultType">运行结果的类型</typeparam>
    public abstract class StringToolWorker<TProgressType, TResultType> : Worker<string, TProgressType, TResultType>
        where TProgressType : class where TResultType : class
    {
        /// <summary>
        /// 字符串输入。
        /// </summary>
        private string param;

        /// <summary>
        /// 开始执行命令。
        /// </summary>
        private RelayCommand cmdStart;

        /// <summary>
        /// 停止执行命令。
        /// </summary>
        private RelayCommand cmdStop;

        /// <summary>
        /// 浏览文件命令。
        /// </summary>
        private RelayCommand cmdBrowse;

        /// <summary>
        /// 连接的 URL 输入。
        /// </summary>
        private IUrlInput urlInput;

        /// <summary>
        /// 可连接的输入类型。
        /// </summary>
        private readonly UrlInputType urlInputType;

        /// <summary>
        /// 文件管理器。
        /// </summary>
        private readonly IFileManager fileManager;

        /// <summary>
        /// 浏览文件所在 LocationGroup。
        /// </summary>
        private LocationGroup locationGroup;

        /// <summary>
        /// 浏览文件标题
        /// </summary>
        private string fileDialogTitle;

        /// <summary>
        /// 浏览文件过滤器。
        /// </summary>
        private string fileDialogFilter;

        /// <summary>
        /// 可浏览文件。
        /// </summary>
        private bool hasFile;

        /// <summary>
        /// 需要设置 URL。
        /// </summary>
        private bool needSetUrl;

        /// <summary>
        /// URL 已设置。
        /// </summary>
        private bool urlIsSet;

        /// <summary>
        /// URL 已成功。
        /// </summary>
        private bool? urlSuccess;

        /// <summary>
        /// URL 标签。
        /// </summary>
        private string urlLabel;

        /// <summary>
        /// URL 描述。
        /// </summary>
        private string urlDescription;

        /// <summary>
        /// 从历史记录中清除。
        /// </summary>
        private bool clearFromHistory;

        /// <summary>
        /// 处理器名称。
        /// </summary>
        private readonly string title;

        /// <summary>
        /// 获取处理器名称。
        /// </summary>
        public override string Title
        {
            // Fixed at construction; the constructor rejects null but accepts an empty string.
            get { return title; }
        }

        /// <summary>
        /// 获取或设置工具输入参数。
        /// </summary>
        public string Parameter
        {
            get { return param; }
            set
            {
                // object.Equals also handles null on either side, so setting the same value again
                // raises no PropertyChanged.
                if (Equals(value, param))
                {
                    return;
                }

                param = value;
                OnPropertyChanged(nameof(Parameter));
            }
        }

        /// <summary>
        /// 选项管理器。
        /// </summary>
        protected IOptionsManager OptionsManager { get; }

        /// <summary>
        /// 开始命令。
        /// </summary>
        public RelayCommand StartCommand
        {
            get
            {
                // Created lazily and cached, so every binding gets the same command instance with
                // its OnStart and CanStart delegates.
                return cmdStart ?? (cmdStart = new RelayCommand(OnStart, CanStart));
            }
        }

        /// <summary>
        /// 停止命令。
        /// </summary>
        public RelayCommand StopCommand
        {
            get
            {
                // Cached in the same way as StartCommand.
                return cmdStop ?? (cmdStop = new RelayCommand(OnStop, CanStop));
            }
        }

        /// <summary>
        /// 浏览命令。
        /// </summary>
        public RelayCommand BrowseCommand
        {
            get
            {
                // Cached like the other commands, but it can execute only after SetupBrowseCommand
                // has set hasFile.
                return cmdBrowse ?? (cmdBrowse = new RelayCommand(OnBrowse, CanBrowse));
            }
        }

        /// <summary>
        /// 初始化。
        /// </summary>
        /// <param name="appHub">应用程序集线器。</param>
        /// <param name="errorsManager">应用程序错误管理器。</param>
        /// <param name="dialogHelper">对话框助手。</param>
        /// <param name="applicationLog">日志。</param>
        /// <param name="optionsManager">应用程序选项管理器。</param>
        /// <param name="fileManager">文件管理器。</param>
        /// <param name="title">处理器名称。</param>
        /// <param name="inputType">本处理器可使用的输入类型。</param>
        protected StringToolWorker(IAppHub appHub, IErrorsManager errorsManager, IDialogHelper dialogHelper, IApplicationLog applicationLog, IOptionsManager optionsManager, IFileManager fileManager, string title, UrlInputType inputType)
            : base(appHub, errorsManager, dialogHelper, applicationLog)
        {
            // None is rejected because validation and Connect both compare against this type, and
            // no input could ever match it.
            if (inputType == UrlInputType.None)
            {
                throw new ArgumentOutOfRangeException(nameof(inputType));
            }

            this.title = title ?? throw new ArgumentNullException(nameof(title));
            this.OptionsManager = optionsManager ?? throw new ArgumentNullException(nameof(optionsManager));
            this.fileManager = fileManager ?? throw new ArgumentNullException(nameof(fileManager));
            this.urlInputType = inputType;
        }

        /// <summary>
        /// 与 URL 输入连接。
        /// </summary>
        /// <param name="urlInput">URL 输入。</param>
        public void Connect(IUrlInput urlInput)
        {
            // The input type must equal the worker's type exactly; a combined flag value does not
            // match a single one here, unlike the HasFlag test in SetupBrowseCommand.
            this.urlInput = urlInput ?? throw new ArgumentNullException(nameof(urlInput));

            if (this.urlInput.InputType != urlInputType)
            {
                throw new ArgumentException($"类型不正确：{this.urlInput.InputType}，应为 {urlInputType}。", nameof(urlInput));
            }
        }

        /// <summary>
        /// 更新 URL 状态。
        /// </summary>
        /// <param name="response">Web 响应。</param>
        protected void UpdateUrlInput(IWebResponse response)
        {
            if (response == null)
            {
                throw new ArgumentNullException(nameof(response));
            }

            // None is treated as "no response status". The exception overload checks for it before
            // delegating here, so reaching this line with None means a caller bypassed that check.
            if (response.StatusCode == StatusCode.None)
            {
                throw new ArgumentException("状态码不能为 None。", nameof(response));
            }

            // With a response code of 404, for example, the description reads "响应状态码：404，"
            // followed by the display name of that StatusCode value.
            var success = AnalysisHelper.IsStatusCodeSuccess(response.StatusCode);
            var label = EnumHelper.GetDisplayName(response.StatusCode);
            var description = $"响应状态码：{(int)response.StatusCode}，{label}。";

            UpdateUrlInput(success, label, description);
        }

        /// <summary>
        /// 更新 URL 状态。
        /// </summary>
        /// <param name="exception">异常。</param>
        protected void UpdateUrlInput(WebResponseException exception)
        {
            if (exception == null)
            {
                throw new ArgumentNullException(nameof(exception));
            }

            // A response with a real status code is reported like a normal response. Otherwise the
            // status is a failure labelled by the exception's Status, and the URL is marked to be
            // removed from history.
            if ((exception.Response != null) && (exception.Response.StatusCode != StatusCode.None))
            {
                UpdateUrlInput(exception.Response);
            }
            else
            {
                UpdateUrlInput(false, EnumHelper.GetDisplayName(exception.Status), exception.Message);
                SetClearFromHistory();
            }
        }

        /// <summary>
        /// 更新 URL 状态。
        /// </summary>
        /// <param name="success">成功。</param>
        /// <param name="label">状态标签。</param>
        /// <param name="description">状态标签。</param>
        protected void UpdateUrlInput(bool success, string label = null, string description = null)
        {
            // The status is only stored here. needSetUrl asks the next progress report or the
            // finish handler to push it to the connected input.
            this.urlSuccess = success;
            this.urlLabel = label;
            this.urlDescription = description;
            this.urlIsSet = true;
            this.needSetUrl = true;
        }

        /// <summary>
        /// 设置在 URL 下拉框中对当前 URL 在历史记录里清除。
        /// </summary>
        protected void SetClearFromHistory()
        {
            this.clearFromHistory = true;
        }

        /// <summary>
        /// 开始执行。
        /// </summary>
        /// <param name="start">开始执行处理器。</param>
        protected override bool OnWorkerStart(WorkerStart<string, TResultType> start)
        {
            // Each run starts with a cleared control and cleared held status, so a status from a
            // previous run cannot be pushed during this one.
            if (urlInput != null)
            {
                urlInput.ClearStatus();
            }

            urlSuccess = null;
            urlLabel = null;
            urlDescription = null;
            urlIsSet = false;
            needSetUrl = false;

            return base.OnWorkerStart(start);
        }

        /// <summary>
        /// 执行结束。
        /// </summary>
        /// <param name="args">事件参数。</param>
        protected override void OnWorkerFinish(WorkerFinishEventArgs<TResultType> args)
        {
            base.OnWorkerFinish(args);

            // If the run failed after the URL had been reported as successful, the control is
            // cleared rather than left showing success.
            if (args.Failed && (urlSuccess == true))
            {
                urlInput?.ClearStatus();
                needSetUrl = false;
            }
            else
            {
                // When no status was recorded, urlIsSet is false and SetUrlStatus leaves the
                // control untouched.
                SetUrlStatus();
            }

            // clearFromHistory is reset once used, so only the run that set it removes the current
            // URL from history.
            if (clearFromHistory)
            {
                urlInput?.RemoveFromHistory();
                clearFromHistory = false;
            }
        }

        /// <summary>
        /// 设置 URL 状态。
        /// </summary>
        protected void SetUrlStatus()
        {
            if (urlIsSet)
            {
                // urlIsSet is only true after UpdateUrlInput has assigned a bool, so the false
                // fallback applies only when no status was recorded.
                urlInput?.SetStatus(urlSuccess ?? false, urlLabel, urlDescription);
                needSetUrl = false;
            }
        }

        /// <summary>
        /// 报告执行进度。
        /// </summary>
        /// <param name="args">事件参数。</param>
        protected override void OnWorkerProgress(WorkerProgressEventArgs<TProgressType> args)
        {
            base.OnWorkerProgress(args);

            // needSetUrl turns false once the status is pushed, so later progress reports repeat
            // the push only after another UpdateUrlInput call.
            if (needSetUrl)
            {
                SetUrlStatus();
            }
        }

        /// <summary>
        /// 验证开始参数。
        /// </summary>
        /// <param name="start">开始实例。</param>
        protected override void ValidateStart(WorkerStart<string, TResultType> start)
        {
            base.ValidateStart(start);

            // This check covers Start calls that do not come through OnStart. A failure throws
            // instead of showing a dialog.
            if (!ValidateInput(start.Parameter, out var message))
            {
                throw new ArgumentNotValidException(message, nameof(Parameter));
            }
        }

        /// <summary>
        /// 判断开始命令能否执行。
        /// </summary>
        /// <param name="arg">参数。</param>
        private bool CanStart(object arg)
        {
            // AppHub.IsRunning blocks starting while any run is active, not only this worker's
            // own; whitespace-only input also disables Start.
            return !AppHub.IsRunning && !string.IsNullOrWhiteSpace(this.Parameter);
        }

        /// <summary>
        /// 执行开始。
        /// </summary>
        /// <param name="arg">参数。</param>
        private void OnStart(object arg)
        {
            // Any pending clipboard handling on the connected input is cancelled before the input
            // is read.
            urlInput?.CancelClipboard();

            // 启动
            if (!ValidateInput(this.Parameter, out var message))
            {
                // Invalid input from the command path is shown to the user as a stop dialog and
                // does not throw; ValidateStart still repeats the check inside Start.
                DialogHelper.ShowStop(message, Title);
                return;
            }

            // The input enters history before the run, so a later failure that calls
            // SetClearFromHistory can remove it again at finish.
            AddParameterToHistory();
            Start(new WorkerStart<string, TResultType>(this.Parameter));
        }

        /// <summary>
        /// 将参数添加到历史队列。
        /// </summary>
        protected void AddParameterToHistory()
        {
            urlInput?.AddToHistory();
        }

        /// <summary>
        /// 判断停止命令能否执行。
        /// </summary>
        /// <param name="arg">参数。</param>
        private bool CanStop(object arg)
        {
            // Uses this worker's own running state, whereas CanStart checks the hub-wide state.
            return this.IsRunning;
        }

        /// <summary>
        /// 执行停止。
        /// </summary>
        /// <param name="arg">参数。</param>
        private void OnStop(object arg)
        {
            Stop();
        }

        /// <summary>
        /// 设置浏览命令。
        /// </summary>
        /// <param name="locationGroup">浏览文件所在 LocationGroup。</param>
        /// <param name="dialogTitle">对话框标题。</param>
        /// <param name="dialogFilter">浏览文件过滤器。</param>
        protected void SetupBrowseCommand(LocationGroup locationGroup, string dialogTitle, string dialogFilter)
        {
            // HasFlag accepts any input type that includes Path, so a combined URL-and-path type
            // can also browse.
            if (!this.urlInputType.HasFlag(UrlInputType.Path))
            {
                throw new InvalidOperationException($"当前处理器类型没有包含 {UrlInputType.Path}：{this.urlInputType}。");
            }

            if (string.IsNullOrWhiteSpace(dialogTitle))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(dialogTitle));
            }

            if (string.IsNullOrWhiteSpace(dialogFilter))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(dialogFilter));
            }

            // locationGroup is not validated; it is handed to the file manager unchanged when
            // browsing.
            this.locationGroup = locationGroup;
            this.fileDialogTitle = dialogTitle;
            this.fileDialogFilter = dialogFilter;
            this.hasFile = true;
        }

        /// <summary>
        /// 判断浏览命令能否执行。
        /// </summary>
        /// <param name="arg">参数。</param>
        private bool CanBrowse(object arg)
        {
            // Browse is disabled while this worker is running, so the parameter cannot be replaced
            // during a run.
            return this.hasFile && !this.IsRunning;
        }

        /// <summary>
        /// 执行浏览操作。
        /// </summary>
        /// <param name="arg">参数。</param>
        private void OnBrowse(object arg)
        {
            // If the file dialog returns false, the parameter and the run are left unchanged.
            if (!fileManager.OpenFile(locationGroup, fileDialogTitle, fileDialogFilter, out string fileName))
            {
                return;
            }

            // Assigning through the property raises PropertyChanged, so a bound input shows the
            // chosen path before the start is attempted.
            this.Parameter = fileName;
            // StartCommand goes to WpfHelper.ExecuteIfCan, so choosing a file leads straight into
            // the OnStart path.
            WpfHelper.ExecuteIfCan(this.StartCommand, null);
        }

        /// <summary>
        /// 验证输入的有效性。
        /// </summary>
        /// <param name="input">输入。</param>
        /// <param name="message">验证失败的消息。</param>
        /// <returns>验证是否通过。</returns>
        private bool ValidateInput(string input, out string message)
        {
            if (urlInput != null)
            {
                // When an input is connected, its own validation state decides the result and the
                // input argument is ignored.
                message = urlInput.ValidationError;
                return urlInput.IsValid;
            }

            // Without a connected input, the raw string is checked against the worker's input
            // type.
            return UIHelper.ValidateUrlInput(urlInputType, input, out message);
        }

        /// <summary>
        /// 添加处理异常。
        /// </summary>
        /// <param name="exception">发生异常的实例。</param>
        /// <param name="section">异常所发生的位置。</param>
        /// <param name="url">异常所在的 URL 链接（可以为空）。</param>
        protected override void AddHandledError(Exception exception, string section, string url = null)
        {
            // 与 URL 下拉框关联。
            base.AddHandledError(exception, section, Parameter);
        }
    }
}
