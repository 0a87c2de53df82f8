// Stand-in for Unity ResourceManager handles (UnityEngine.ResourceManagement.AsyncOperations): operations that complete on the engine loop.
using System;
using System.Collections;
using System.Threading.Tasks;

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public enum AsyncOperationStatus
    {
        None = 0,
        Succeeded = 1,
        Failed = 2
    }

    public struct DownloadStatus
    {
        public float Percent { get; internal set; }
    }

    internal class Op
    {
        internal AsyncOperationStatus Status;
        internal bool Released;
        internal bool IsInstance;
        internal float Percent;
        internal object Value;
        Action m_Done;

        internal virtual void Finish(bool ok, object value, bool release = false)
        {
            Value = ok ? value : null;
            Status = ok ? AsyncOperationStatus.Succeeded : AsyncOperationStatus.Failed;
            Percent = 1;
            var done = m_Done;
            m_Done = null;
            done?.Invoke();
            Released |= release;
        }

        internal void OnDone(Action a)
        {
            if (Status == AsyncOperationStatus.None)
            {
                m_Done += a;
            }
            else
            {
                EngineLoop.Post(a);
            }
        }

        internal bool Waiting()
        {
            return Status == AsyncOperationStatus.None;
        }
    }

    internal class Op<T> : Op
    {
        internal readonly TaskCompletionSource<T> Source = new TaskCompletionSource<T>();

        internal override void Finish(bool ok, object value, bool release = false)
        {
            base.Finish(ok, value, release);
            Source.TrySetResult(Value is T v ? v : default);
        }
    }

    public struct AsyncOperationHandle<TObject> : IEnumerator
    {
        internal readonly Op<TObject> m_Op;

        internal AsyncOperationHandle(Op<TObject> op)
        {
            m_Op = op;
        }

        public TObject Result => m_Op != null && m_Op.Value is TObject v ? v : default;
        public AsyncOperationStatus Status => m_Op?.Status ?? AsyncOperationStatus.None;
        public Task<TObject> Task => m_Op.Source.Task;

        public event Action<AsyncOperationHandle<TObject>> Completed
        {
            add
            {
                var h = this;
                m_Op.OnDone(() => value(h));
            }
            // Removing a handler does nothing in this stub, unlike Addressables, where removing it
            // unsubscribes, so a handler added here stays registered and is still called when the
            // operation finishes.
            remove
            {
            }
        }

        public bool IsValid()
        {
            return m_Op != null && !m_Op.Released;
        }

        public static implicit operator AsyncOperationHandle(AsyncOperationHandle<TObject> obj)
        {
            return new AsyncOperationHandle(obj.m_Op);
        }

        object IEnumerator.Current => null;
        bool IEnumerator.MoveNext() => m_Op != null && m_Op.Waiting();
        void IEnumerator.Reset()
        {
        }
    }

    public struct AsyncOperationHandle : IEnumerator
    {
        internal readonly Op m_Op;

        internal AsyncOperationHandle(Op op)
        {
            m_Op = op;
        }

        public AsyncOperationStatus Status => m_Op?.Status ?? AsyncOperationStatus.None;

        public event Action<AsyncOperationHandle> Completed
        {
            add
            {
                var h = this;
                m_Op.OnDone(() => value(h));
            }
            // Removing a handler does nothing here either, unlike Addressables, which unsubscribes
            // it; a maintainer relying on removal will still see the callback run.
            remove
            {
            }
        }

        public DownloadStatus GetDownloadStatus()
        {
            return new DownloadStatus { Percent = m_Op?.Percent ?? 0 };
        }

        public bool IsValid()
        {
            return m_Op != null && !m_Op.Released;
        }

        object IEnumerator.Current => null;
        bool IEnumerator.MoveNext() => m_Op != null && m_Op.Waiting();
        void IEnumerator.Reset()
        {
        }
    }
}
