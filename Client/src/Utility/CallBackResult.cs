using System;
using System.Collections.Generic;
using System.Threading;

namespace Client.Utility
{
    /// <summary>
    /// The result FolderBrowserModel.GetAuthList hands to its callback: AsyncState holds the
    /// operation settings and the listed path, IsSuccess whether the listing worked.
    /// </summary>
    public class CallBackResult : IAsyncResult
    {
        public CallBackResult(GlobalOperation globalOp, string itemPath)
        {
            AsyncState = new List<object> { globalOp, itemPath };
        }

        public bool IsSuccess { get; set; }

        public object AsyncState { get; private set; }

        public WaitHandle AsyncWaitHandle { get { return null; } }

        public bool CompletedSynchronously { get { return true; } }

        public bool IsCompleted { get { return true; } }
    }
}
