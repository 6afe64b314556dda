/*
 * Event arguments that carry the IAsyncResult of a finished asynchronous operation, set at
 * construction and replaceable through the property.
 */
using System;

namespace TankGameSpace
{
    class OperationCompletedEventArgs : System.EventArgs
    {
        IAsyncResult asyncResult;

        public IAsyncResult AsyncResult
        {
            get { return asyncResult; }
            set { asyncResult = value; }
        }


        public OperationCompletedEventArgs(IAsyncResult asyncResult)
        {
            this.asyncResult = asyncResult;
        }
    }
}
