// Stand-in for UniRx (Reactive Extensions for Unity): the timer operators the game calls. Ticks are posted to the
// SynchronizationContext current at Subscribe (the player's main loop), so callbacks run on the game's main thread.
using System;
using System.Diagnostics;
using System.Threading;

namespace UniRx
{
    public interface IScheduler
    {
        DateTimeOffset Now { get; }
    }

    public static class Scheduler
    {
        sealed class MainThreadScheduler : IScheduler
        {
            public DateTimeOffset Now { get { return DateTimeOffset.Now; } }
        }

        /// <summary>Unity's main thread: here the SynchronizationContext current when a subscription starts.</summary>
        public static readonly IScheduler MainThread = new MainThreadScheduler();
    }

    public struct TimeInterval<T>
    {
        readonly T value;
        readonly TimeSpan interval;

        public TimeInterval(T value, TimeSpan interval) { this.value = value; this.interval = interval; }

        public T Value { get { return value; } }
        public TimeSpan Interval { get { return interval; } }
    }

    public static class Observable
    {
        /// <summary>One value (0) after dueTime, then completes.</summary>
        public static IObservable<long> Timer(TimeSpan dueTime) { return new TimerObservable(dueTime, null); }

        /// <summary>0, 1, 2 ... every period, the first after one period.</summary>
        public static IObservable<long> Interval(TimeSpan period) { return new TimerObservable(period, period); }

        /// <summary>
        /// The scheduler argument is ignored, unlike UniRx, which runs the interval on the given
        /// scheduler; ticks go to the SynchronizationContext current at Subscribe.
        /// </summary>
        public static IObservable<long> Interval(TimeSpan period, IScheduler scheduler) { return new TimerObservable(period, period); }

        /// <summary>Pairs each value with the time since the previous one (the first: since subscription).</summary>
        public static IObservable<TimeInterval<TSource>> TimeInterval<TSource>(this IObservable<TSource> source)
        {
            return new AnonymousObservable<TimeInterval<TSource>>(observer =>
            {
                Stopwatch watch = Stopwatch.StartNew();
                TimeSpan last = TimeSpan.Zero;
                return source.Subscribe(new AnonymousObserver<TSource>(v =>
                {
                    TimeSpan now = watch.Elapsed;
                    TimeSpan span = now - last;
                    last = now;
                    observer.OnNext(new TimeInterval<TSource>(v, span));
                }, observer.OnError, observer.OnCompleted));
            });
        }
    }

    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(new AnonymousObserver<T>(onNext, e => { throw e; }, () => { }));
        }
    }

    internal sealed class AnonymousObserver<T> : IObserver<T>
    {
        readonly Action<T> onNext;
        readonly Action<Exception> onError;
        readonly Action onCompleted;

        public AnonymousObserver(Action<T> onNext, Action<Exception> onError, Action onCompleted)
        {
            this.onNext = onNext; this.onError = onError; this.onCompleted = onCompleted;
        }

        public void OnNext(T value) { onNext(value); }
        public void OnError(Exception error) { onError(error); }
        public void OnCompleted() { onCompleted(); }
    }

    internal sealed class AnonymousObservable<T> : IObservable<T>
    {
        readonly Func<IObserver<T>, IDisposable> subscribe;
        public AnonymousObservable(Func<IObserver<T>, IDisposable> subscribe) { this.subscribe = subscribe; }
        public IDisposable Subscribe(IObserver<T> observer) { return subscribe(observer); }
    }

    /// <summary>Timer / Interval: a System.Threading.Timer whose ticks are posted to the subscriber's context.</summary>
    internal sealed class TimerObservable : IObservable<long>
    {
        readonly TimeSpan dueTime;
        readonly TimeSpan? period;

        public TimerObservable(TimeSpan dueTime, TimeSpan? period) { this.dueTime = dueTime; this.period = period; }

        public IDisposable Subscribe(IObserver<long> observer) { return new Subscription(observer, dueTime, period); }

        sealed class Subscription : IDisposable
        {
            static readonly TimeSpan MinPeriod = TimeSpan.FromMilliseconds(1);
            readonly IObserver<long> observer;
            readonly SynchronizationContext context;
            readonly bool periodic;
            readonly Timer timer;
            long count;
            int pending;               // 1 while a posted tick has not run yet: ticks do not pile up behind a slow frame
            volatile bool disposed;

            public Subscription(IObserver<long> observer, TimeSpan dueTime, TimeSpan? period)
            {
                this.observer = observer;
                context = SynchronizationContext.Current;
                periodic = period.HasValue;
                if (dueTime < TimeSpan.Zero) dueTime = TimeSpan.Zero;
                TimeSpan p = periodic ? (period.Value < MinPeriod ? MinPeriod : period.Value) : Timeout.InfiniteTimeSpan;
                timer = new Timer(OnTimer, null, Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
                timer.Change(dueTime, p);
            }

            void OnTimer(object state)
            {
                if (disposed || Interlocked.Exchange(ref pending, 1) == 1) return;
                // With no SynchronizationContext at Subscribe, Tick runs on the timer's
                // thread-pool thread, while UniRx's main-thread timers always call back on Unity's
                // main thread.
                if (context != null) context.Post(_ => Tick(), null);
                else Tick();
            }

            void Tick()
            {
                Interlocked.Exchange(ref pending, 0);
                if (disposed) return;
                observer.OnNext(count++);
                if (!periodic && !disposed)
                {
                    Dispose();
                    observer.OnCompleted();
                }
            }

            public void Dispose()
            {
                if (disposed) return;
                disposed = true;
                timer.Dispose();
            }
        }
    }
}
