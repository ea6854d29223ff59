/*
 * Wraps any stream, forwarding each member to it, and after synchronous reads, writes, seeks,
 * length changes and Position sets compares the wrapped stream's length and position with the last
 * values reported, raising LengthChanged and then PositionChanged for whichever differs. The last
 * reported values are per-instance state that RaiseEvents alone updates. Asynchronous Begin/End
 * calls, CopyTo, Flush and Close pass straight through and raise nothing. Each event carries the
 * wrapper, its current Context and the operation that triggered it.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;

namespace PELSANIA.RALSAVEL.RD.IO
{
    /// <summary>
    /// Disposing the wrapper disposes the wrapped stream, so the wrapper owns it.
    /// </summary>
    public class StreamWithEvents<StreamType, ContextType> : Stream
        where StreamType : Stream
        where ContextType : class
    {
        #region Constructors
        public StreamWithEvents(StreamType wrappedStream, ContextType context)
        {
            WrappedStream = wrappedStream;
            Context = context;
        }

        #endregion

        #region Destructors

        /// <summary>
        /// Passes false so finalization never touches the wrapped stream, which may already have
        /// been finalized.
        /// </summary>
        ~StreamWithEvents()
        {
            Dispose(false);
        }

        #endregion

        #region Events

        public event EventHandler<StreamEventArgs> PositionChanged;
        public event EventHandler<StreamEventArgs> LengthChanged;

        #endregion

        #region Class-Level Variables

        private bool disposed = false;

        /// <summary>
        /// Stream positions and lengths are never negative, so -1 guarantees the first check made
        /// with a subscriber attached fires, e.g. a first read of 4 bytes from position 0 reports
        /// position 4.
        /// </summary>
        private long lastPosition = -1L;
        private long lastLength = -1L;

        #endregion

        #region Properties

        /// <inheritdoc />
        public override bool CanRead => WrappedStream.CanRead;

        /// <inheritdoc />
        public override bool CanSeek => WrappedStream.CanSeek;

        /// <inheritdoc />
        [ComVisible(false)]
        public override bool CanTimeout => WrappedStream.CanTimeout;

        /// <inheritdoc />
        public override bool CanWrite => WrappedStream.CanWrite;

        /// <inheritdoc />
        public override long Length => WrappedStream.Length;

        /// <inheritdoc />
        public override long Position
        {
            get => WrappedStream.Position;
            set
            {
                WrappedStream.Position = value;
                // Raised after the assignment so handlers observe the new position.
                RaiseEvents(StreamOperationType.Seek);
            }
        }

        /// <inheritdoc />
        [ComVisible(false)]
        public override int ReadTimeout
        {
            get => WrappedStream.ReadTimeout;
            set => WrappedStream.ReadTimeout = value;
        }

        /// <inheritdoc />
        [ComVisible(false)]
        public override int WriteTimeout
        {
            get => WrappedStream.WriteTimeout;
            set => WrappedStream.WriteTimeout = value;
        }

        /// <summary>
        /// The stream being wrapped.
        /// </summary>
        protected StreamType WrappedStream { get; private set; }

        /// <summary>
        /// Gets/Sets the context variable for the stream.  This can be used to attach any custom
        /// objects to the stream.
        /// </summary>
        public ContextType Context { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Compares current values with the last reported ones; the &amp;&amp; short-circuit means
        /// the wrapped Length or Position is only read while a handler is attached, and the stored
        /// value is only refreshed then, so a handler attached later compares against an older
        /// value.
        /// </summary>
        protected void RaiseEvents(StreamOperationType operation)
        {
            // Length is checked first, so one Write that extends a 100-byte stream by 10 bytes
            // from its end raises LengthChanged (100 to 110) and then PositionChanged (100 to
            // 110), both tagged Write.
            if ((LengthChanged != null) && (lastLength != WrappedStream.Length))
            {
                LengthChanged(this, new StreamEventArgs(this, Context, operation));
                // Updated only after the handler returns; if a handler throws, the same change is
                // reported again on the next operation.
                lastLength = WrappedStream.Length;
            }

            if ((PositionChanged != null) && (lastPosition != WrappedStream.Position))
            {
                PositionChanged(this, new StreamEventArgs(this, Context, operation));
                lastPosition = WrappedStream.Position;
            }
        }

        /// <inheritdoc />
        public new void Dispose()
        {
            // Suppresses finalization because the wrapped stream has just been released.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls no-ops.
            if (!disposed)
            {
                if (disposing)
                {
                    WrappedStream.Dispose();
                }
                disposed = true;
            }
        }

        /// <inheritdoc />
        public override void Close()
        {
            WrappedStream.Close();
        }

        /// <inheritdoc />
        public override IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
        {
            // Asynchronous reads and writes move the wrapped stream without raising events; the
            // next synchronous operation reports the accumulated change.
            return WrappedStream.BeginRead(buffer, offset, count, callback, state);
        }

        /// <inheritdoc />
        public override IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
        {
            return WrappedStream.BeginWrite(buffer, offset, count, callback, state);
        }

        /// <inheritdoc />
        public override int EndRead(IAsyncResult asyncResult)
        {
            return WrappedStream.EndRead(asyncResult);
        }

        /// <inheritdoc />
        public override void EndWrite(IAsyncResult asyncResult)
        {
            WrappedStream.EndWrite(asyncResult);
        }

        /// <inheritdoc />
        [SecuritySafeCritical]
        public override int Read(byte[] array, int offset, int count)
        {
            var returnVal = WrappedStream.Read(array, offset, count);
            // The byte count is returned unchanged after handlers run; a read at end of stream
            // returns 0, leaves the position unchanged and so raises no event.
            RaiseEvents(StreamOperationType.Read);
            return returnVal;
        }

        /// <inheritdoc />
        [SecuritySafeCritical]
        public override int ReadByte()
        {
            // A -1 result at end of stream leaves the position unchanged, so no PositionChanged
            // fires.
            var returnVal = WrappedStream.ReadByte();
            RaiseEvents(StreamOperationType.Read);
            return returnVal;
        }

        /// <inheritdoc />
        [SecuritySafeCritical]
        public override long Seek(long offset, SeekOrigin origin)
        {
            // Seeking to the current position raises nothing because the position is unchanged.
            var returnVal = WrappedStream.Seek(offset, origin);
            RaiseEvents(StreamOperationType.Seek);
            return returnVal;
        }

        /// <inheritdoc />
        [SecuritySafeCritical]
        public override void SetLength(long value)
        {
            // Tagged SetLength; PositionChanged also fires if the wrapped stream moved its
            // position as a result.
            WrappedStream.SetLength(value);
            RaiseEvents(StreamOperationType.SetLength);
        }

        /// <inheritdoc />
        [SecuritySafeCritical]
        public override void Write(byte[] array, int offset, int count)
        {
            WrappedStream.Write(array, offset, count);
            RaiseEvents(StreamOperationType.Write);
        }

        /// <inheritdoc />
        [SecuritySafeCritical]
        public override void WriteByte(byte value)
        {
            WrappedStream.WriteByte(value);
            RaiseEvents(StreamOperationType.Write);
        }

        /// <inheritdoc />
        public void CopyTo(Stream destination)
        {
            // Copies from the wrapped stream directly, so the position change it causes is
            // reported only by a later event-raising call.
            WrappedStream.CopyTo(destination);
        }

        /// <inheritdoc />
        public void CopyTo(Stream destination, int bufferSize)
        {
            WrappedStream.CopyTo(destination, bufferSize);
        }

        /// <inheritdoc />
        public override void Flush()
        {
            // Flush changes neither length nor position, so no events are raised.
            WrappedStream.Flush();
        }

        #endregion

        #region EventArgs Classes

        /// <summary>
        /// Nested, so its Stream and Context properties share the wrapper's type parameters.
        /// </summary>
        public class StreamEventArgs : EventArgs
        {
            #region Constructors

            public StreamEventArgs(StreamWithEvents<StreamType, ContextType> stream, ContextType context, StreamOperationType operation)
            {
                this.Stream = stream;
                // Captures the wrapper's Context at the moment of raising; later reassignment of
                // the wrapper's Context does not alter existing arguments.
                this.Context = context;
                this.Operation = operation;
            }

            #endregion

            #region Properties

            public StreamWithEvents<StreamType, ContextType> Stream { get; private set; }
            public ContextType Context { get; private set; }
            public StreamOperationType Operation { get; private set; }

            #endregion
        }
        #endregion
    }
}
