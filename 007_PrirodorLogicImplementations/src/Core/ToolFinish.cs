/*
 * Pairs the result a tool produced with the download result it was built from, as one read-only
 * object. Both values are stored as given, with no checks, so either may be null.
 */
using Common;

namespace Prirodor.Logic.Implementations.Core
{
    public class ToolFinish<TDataType, TResultType> where TDataType : class where TResultType : class
    {
        private readonly TResultType _result;
        public TResultType Result
        {
            get
            {
                return _result;
            }
        }

        private readonly DownloadResult<TDataType> _downloadResult = null;
        public DownloadResult<TDataType> DownloadResult
        {
            get
            {
                return _downloadResult;
            }
        }

        public ToolFinish(TResultType result, DownloadResult<TDataType> downloadResult)
        {
            _result = result;
            _downloadResult = downloadResult;
        }
    }
}
