// Stand-in for Loxodon Framework data binding (Loxodon.Framework.Binding, .Builder): the binding-set builder API
// the game calls, and a small reflection-based engine that runs the bindings.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using UnityEngine;
using UnityEngine.Events;

namespace Loxodon.Framework.Binding
{
    public static class BehaviourBindingExtension
    {
        /// <summary>As Loxodon: the behaviour's one binding context takes dataContext as its data context
        /// (existing bindings of that behaviour follow it), and the new set adds bindings to that context.</summary>
        public static Builder.BindingSet<TBehaviour, TSource> CreateBindingSet<TBehaviour, TSource>(this TBehaviour behaviour, TSource dataContext)
            where TBehaviour : Behaviour
        {
            BindingContext context = BindingContext.Of(behaviour);
            context.DataContext = dataContext;
            return new Builder.BindingSet<TBehaviour, TSource>(context, behaviour);
        }
    }

    /// <summary>One per behaviour (Loxodon keeps it in a lifecycle component): the data context and the bindings
    /// built on it. Disposed when the behaviour is found destroyed.</summary>
    internal sealed class BindingContext
    {
        static readonly ConditionalWeakTable<object, BindingContext> contexts = new ConditionalWeakTable<object, BindingContext>();
        readonly Behaviour owner;
        readonly List<Binding> bindings = new List<Binding>();
        object dataContext;

        BindingContext(Behaviour owner) { this.owner = owner; }

        public static BindingContext Of(Behaviour behaviour)
        {
            if ((object)behaviour == null) throw new ArgumentNullException("behaviour");
            return contexts.GetValue(behaviour, b => new BindingContext((Behaviour)b));
        }

        public object DataContext
        {
            get { return dataContext; }
            set
            {
                if (ReferenceEquals(dataContext, value)) return;
                dataContext = value;
                foreach (Binding b in bindings.ToArray()) b.SetSource(value);
            }
        }

        public bool OwnerDestroyed { get { return owner == null; } }

        /// <summary>Adds and starts a binding; an identical earlier binding (same target, member and path)
        /// is replaced, so binding a reused row again does not double its event handlers.</summary>
        public void Add(Binding binding)
        {
            for (int i = bindings.Count - 1; i >= 0; i--)
            {
                if (bindings[i].SameAs(binding)) { bindings[i].Dispose(); bindings.RemoveAt(i); }
            }
            bindings.Add(binding);
            binding.Start(dataContext);
        }

        public void Remove(Binding binding) { bindings.Remove(binding); }

        public void DisposeAll()
        {
            foreach (Binding b in bindings.ToArray()) b.Dispose();
            bindings.Clear();
        }
    }

    /// <summary>A member chain read from a lambda: p => p.A.B.C, optionally ending in a method group
    /// (p => p.A.M converted to a delegate). Other expressions are compiled and evaluated as a whole.</summary>
    internal sealed class MemberPath
    {
        public readonly MemberInfo[] Members;      // from the lambda parameter on
        public readonly MethodInfo Method;         // method group leaf, or null
        public readonly Type DelegateType;
        readonly Func<object, object> compiled;    // fallback for any other expression
        public readonly string Text;
        readonly Type rootType;

        public MemberPath(LambdaExpression lambda)
        {
            Text = lambda.ToString();
            rootType = lambda.Parameters[0].Type;
            ParameterExpression p = lambda.Parameters[0];
            Expression body = Strip(lambda.Body);
            MethodCallExpression call = body as MethodCallExpression;
            if (call != null && call.Method.Name == "CreateDelegate")
            {
                // Roslyn: Constant(MethodInfo).CreateDelegate(Type, target) or Delegate.CreateDelegate(Type, target, MethodInfo)
                List<Expression> parts = new List<Expression>(call.Arguments);
                if (call.Object != null) parts.Insert(0, call.Object);
                MethodInfo mi = null; Type dt = null; Expression owner = null;
                foreach (Expression e in parts)
                {
                    ConstantExpression c = e as ConstantExpression;
                    if (c != null && c.Value is MethodInfo) mi = (MethodInfo)c.Value;
                    else if (c != null && c.Value is Type) dt = (Type)c.Value;
                    else owner = e;
                }
                MemberInfo[] chain;
                if (mi != null && dt != null && owner != null && !mi.IsStatic && TryChain(owner, p, out chain))
                {
                    Members = chain; Method = mi; DelegateType = dt;
                    return;
                }
            }
            else
            {
                MemberInfo[] chain;
                if (TryChain(body, p, out chain)) { Members = chain; return; }
            }
            Members = new MemberInfo[0];
            Delegate d = lambda.Compile();
            compiled = o => d.DynamicInvoke(o);
        }

        public bool IsChain { get { return compiled == null && Method == null && Members.Length > 0; } }

        public Type LeafType
        {
            get
            {
                if (Method != null) return DelegateType;
                if (Members.Length == 0) return typeof(object);
                MemberInfo m = Members[Members.Length - 1];
                return m is PropertyInfo ? ((PropertyInfo)m).PropertyType : ((FieldInfo)m).FieldType;
            }
        }

        static Expression Strip(Expression e)
        {
            while (e.NodeType == ExpressionType.Convert || e.NodeType == ExpressionType.ConvertChecked) e = ((UnaryExpression)e).Operand;
            return e;
        }

        static bool TryChain(Expression e, ParameterExpression p, out MemberInfo[] chain)
        {
            List<MemberInfo> list = new List<MemberInfo>();
            e = Strip(e);
            while (e is MemberExpression)
            {
                MemberExpression me = (MemberExpression)e;
                if (me.Expression == null) { chain = null; return false; } // static member
                list.Insert(0, me.Member);
                e = Strip(me.Expression);
            }
            chain = list.ToArray();
            return e == p;
        }

        public static object GetMember(MemberInfo m, object o)
        {
            PropertyInfo pi = m as PropertyInfo;
            return pi != null ? pi.GetValue(o) : ((FieldInfo)m).GetValue(o);
        }

        /// <summary>The object that owns member i of the chain (i = 0: the root); false when null on the way.</summary>
        public bool TryGetOwner(object root, int i, out object owner)
        {
            owner = root;
            for (int k = 0; k < i; k++)
            {
                if (owner == null) return false;
                owner = GetMember(Members[k], owner);
            }
            return owner != null;
        }

        /// <summary>Evaluates the path; false when the root or an object along the path is null.</summary>
        public bool TryGet(object root, out object value)
        {
            value = null;
            if (root == null || !rootType.IsInstanceOfType(root)) return false;
            if (compiled != null)
            {
                try { value = compiled(root); return true; }
                catch (TargetInvocationException e)
                {
                    if (e.InnerException is NullReferenceException || e.InnerException is ArgumentException) return false;
                    throw;
                }
            }
            object owner;
            if (Method != null)
            {
                if (!TryGetOwner(root, Members.Length, out owner)) return false;
                value = Method.CreateDelegate(DelegateType, owner);
                return true;
            }
            if (!TryGetOwner(root, Members.Length - 1, out owner)) return false;
            value = GetMember(Members[Members.Length - 1], owner);
            return true;
        }

        /// <summary>Writes the leaf member (value already converted); GameObject.activeSelf goes through SetActive.</summary>
        public bool TrySet(object root, object value)
        {
            object owner;
            if (!IsChain || !rootType.IsInstanceOfType(root) || !TryGetOwner(root, Members.Length - 1, out owner)) return false;
            MemberInfo m = Members[Members.Length - 1];
            GameObject go = owner as GameObject;
            if ((object)go != null && m.Name == "activeSelf") { go.SetActive((bool)value); return true; }
            PropertyInfo pi = m as PropertyInfo;
            if (pi != null)
            {
                if (!pi.CanWrite) return false;
                pi.SetValue(owner, value);
            }
            else
            {
                FieldInfo fi = (FieldInfo)m;
                if (fi.IsInitOnly) return false;
                fi.SetValue(owner, value);
            }
            return true;
        }

        public static bool TryConvert(object v, Type t, out object result)
        {
            result = v;
            if (v == null) return !t.IsValueType || Nullable.GetUnderlyingType(t) != null;
            if (t.IsInstanceOfType(v)) return true;
            if (t == typeof(string))
            {
                IFormattable f = v as IFormattable;
                result = f != null ? f.ToString(null, CultureInfo.InvariantCulture) : v.ToString();
                return true;
            }
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            try
            {
                if (u.IsEnum) { result = v is string ? Enum.Parse(u, (string)v) : Enum.ToObject(u, v); return true; }
                foreach (MethodInfo op in Operators(v.GetType(), u))
                {
                    result = op.Invoke(null, new object[] { v });
                    return true;
                }
                result = Convert.ChangeType(v, u, CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception)
            {
                result = null;
                return false;
            }
        }

        static IEnumerable<MethodInfo> Operators(Type from, Type to)
        {
            foreach (Type owner in new[] { from, to })
                foreach (MethodInfo m in owner.GetMethods(BindingFlags.Public | BindingFlags.Static))
                    if ((m.Name == "op_Implicit" || m.Name == "op_Explicit") && m.ReturnType == to
                        && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsAssignableFrom(from))
                        yield return m;
        }
    }

    /// <summary>Adds a listener of the event's own delegate type (UnityAction, UnityAction&lt;T0&gt; ...) to any
    /// UnityEvent through its AddListener, forwarding the event's arguments.</summary>
    internal sealed class EventHook : IDisposable
    {
        static readonly Dictionary<Type, Func<Action<object[]>, Delegate>> factories = new Dictionary<Type, Func<Action<object[]>, Delegate>>();
        readonly object evt;
        readonly MethodInfo remove;
        readonly Delegate listener;

        EventHook(object evt, MethodInfo remove, Delegate listener) { this.evt = evt; this.remove = remove; this.listener = listener; }

        public static EventHook Add(object evt, Action<object[]> handler)
        {
            if (evt == null) return null;
            foreach (MethodInfo add in evt.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                ParameterInfo[] ps = add.GetParameters();
                if (add.Name != "AddListener" || ps.Length != 1 || !typeof(Delegate).IsAssignableFrom(ps[0].ParameterType)) continue;
                Type dt = ps[0].ParameterType;
                Delegate listener = Factory(dt)(handler);
                add.Invoke(evt, new object[] { listener });
                return new EventHook(evt, evt.GetType().GetMethod("RemoveListener", new[] { dt }), listener);
            }
            return null;
        }

        static Func<Action<object[]>, Delegate> Factory(Type dt)
        {
            Func<Action<object[]>, Delegate> f;
            if (factories.TryGetValue(dt, out f)) return f;
            ParameterExpression h = Expression.Parameter(typeof(Action<object[]>), "h");
            List<ParameterExpression> args = new List<ParameterExpression>();
            List<Expression> boxed = new List<Expression>();
            foreach (ParameterInfo pi in dt.GetMethod("Invoke").GetParameters())
            {
                ParameterExpression a = Expression.Parameter(pi.ParameterType);
                args.Add(a);
                boxed.Add(Expression.Convert(a, typeof(object)));
            }
            LambdaExpression inner = Expression.Lambda(dt, Expression.Invoke(h, Expression.NewArrayInit(typeof(object), boxed)), args);
            f = Expression.Lambda<Func<Action<object[]>, Delegate>>(inner, h).Compile();
            factories[dt] = f;
            return f;
        }

        public void Dispose()
        {
            if (remove != null) remove.Invoke(evt, new object[] { listener });
        }
    }

    /// <summary>One binding. Value targets: source to target at start and whenever an object along the source
    /// path raises PropertyChanged; target to source when a trigger event fires. Event targets: the event
    /// runs the delegate the source path yields at that moment.</summary>
    internal sealed class Binding : IDisposable
    {
        readonly BindingContext context;
        readonly object target;
        readonly MemberPath targetPath, triggerPath, sourcePath;
        readonly bool twoWay;
        readonly bool isEvent;
        object source;
        readonly List<KeyValuePair<INotifyPropertyChanged, PropertyChangedEventHandler>> subscriptions =
            new List<KeyValuePair<INotifyPropertyChanged, PropertyChangedEventHandler>>();
        EventHook hook;
        bool updatingTarget, updatingSource, disposed;

        public Binding(BindingContext context, object target, MemberPath targetPath, MemberPath triggerPath, MemberPath sourcePath, bool twoWay)
        {
            this.context = context;
            this.target = target;
            this.targetPath = targetPath;
            this.triggerPath = triggerPath;
            this.sourcePath = sourcePath;
            this.twoWay = twoWay;
            isEvent = typeof(UnityEventBase).IsAssignableFrom(targetPath.LeafType);
        }

        public bool SameAs(Binding other)
        {
            return ReferenceEquals(target, other.target) && targetPath.Text == other.targetPath.Text
                && sourcePath.Text == other.sourcePath.Text
                && (triggerPath == null ? null : triggerPath.Text) == (other.triggerPath == null ? null : other.triggerPath.Text);
        }

        public void Start(object dataContext)
        {
            source = dataContext;
            if (target == null) return;
            if (isEvent)
            {
                hook = EventHook.Add(GetOrCreateEvent(), OnTargetEvent);
                return;
            }
            object trigger = null;
            if (triggerPath != null) triggerPath.TryGet(target, out trigger);
            else if (twoWay) trigger = DefaultTrigger();
            if (trigger != null) hook = EventHook.Add(trigger, _ => UpdateSource());
            Subscribe();
            UpdateTarget();
        }

        public void SetSource(object dataContext)
        {
            if (disposed) return;
            Unsubscribe();
            source = dataContext;
            if (target == null || isEvent) return;
            Subscribe();
            UpdateTarget();
        }

        /// <summary>A UnityEvent field left null (Unity's serializer would have created it) is created here.</summary>
        object GetOrCreateEvent()
        {
            object evt;
            if (!targetPath.TryGet(target, out evt)) return null;
            if (evt == null && targetPath.LeafType.GetConstructor(Type.EmptyTypes) != null && !targetPath.LeafType.IsAbstract)
            {
                evt = Activator.CreateInstance(targetPath.LeafType);
                if (!targetPath.TrySet(target, evt)) evt = null;
            }
            return evt;
        }

        /// <summary>TwoWay without a trigger: the widget's onValueChanged when it has one.</summary>
        object DefaultTrigger()
        {
            object owner;
            if (!targetPath.IsChain || !targetPath.TryGetOwner(target, targetPath.Members.Length - 1, out owner)) return null;
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
            MemberInfo m = (MemberInfo)owner.GetType().GetProperty("onValueChanged", flags) ?? owner.GetType().GetField("onValueChanged", flags);
            object evt = m == null ? null : MemberPath.GetMember(m, owner);
            return evt is UnityEventBase ? evt : null;
        }

        bool Alive()
        {
            if (disposed) return false;
            UnityEngine.Object uo = target as UnityEngine.Object;
            if (context.OwnerDestroyed) { context.DisposeAll(); return false; }
            if ((object)uo != null && uo == null) { Dispose(); context.Remove(this); return false; }
            return true;
        }

        void Subscribe()
        {
            if (source == null) return;
            if (!sourcePath.IsChain)
            {
                Listen(source as INotifyPropertyChanged, null);
                return;
            }
            object o = source;
            for (int i = 0; i < sourcePath.Members.Length && o != null; i++)
            {
                Listen(o as INotifyPropertyChanged, sourcePath.Members[i].Name);
                if (i < sourcePath.Members.Length - 1) o = MemberPath.GetMember(sourcePath.Members[i], o);
            }
        }

        void Listen(INotifyPropertyChanged n, string name)
        {
            if (n == null) return;
            PropertyChangedEventHandler h = (s, e) =>
            {
                if (name == null || string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name) OnSourceChanged();
            };
            n.PropertyChanged += h;
            subscriptions.Add(new KeyValuePair<INotifyPropertyChanged, PropertyChangedEventHandler>(n, h));
        }

        void Unsubscribe()
        {
            foreach (var s in subscriptions) s.Key.PropertyChanged -= s.Value;
            subscriptions.Clear();
        }

        void OnSourceChanged()
        {
            if (!Alive()) return;
            // objects along the path may have been replaced: listen to the current ones
            Unsubscribe();
            Subscribe();
            UpdateTarget();
        }

        void UpdateTarget()
        {
            if (updatingSource || !Alive()) return;
            object value;
            if (!sourcePath.TryGet(source, out value)) return;
            object converted;
            if (!MemberPath.TryConvert(value, targetPath.LeafType, out converted))
            {
                if (value != null) Debug.LogError("[Loxodon] cannot convert " + value.GetType().Name + " to " + targetPath.LeafType.Name + " for " + targetPath.Text);
                return;
            }
            updatingTarget = true;
            try { targetPath.TrySet(target, converted); }
            catch (Exception e) { Report("target", e); }
            finally { updatingTarget = false; }
        }

        void UpdateSource()
        {
            if (updatingTarget || !Alive()) return;
            object value, converted;
            if (!targetPath.TryGet(target, out value)) return;
            if (!MemberPath.TryConvert(value, sourcePath.LeafType, out converted)) return;
            updatingSource = true;
            try { sourcePath.TrySet(source, converted); }
            catch (Exception e) { Report("source", e); }
            finally { updatingSource = false; }
        }

        /// <summary>As Loxodon: an exception while updating one side is logged, not thrown.</summary>
        void Report(string side, Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Debug.LogError("[Loxodon] updating the " + side + " of " + targetPath.Text + " <- " + sourcePath.Text + " failed: " + e);
        }

        void OnTargetEvent(object[] args)
        {
            if (!Alive()) return;
            object value;
            if (!sourcePath.TryGet(source, out value)) return;
            Delegate d = value as Delegate;
            if (d != null) Call(d, args);
        }

        static void Call(Delegate d, object[] args)
        {
            Action a = d as Action;
            if (a != null) { a(); return; }
            UnityAction ua = d as UnityAction;
            if (ua != null) { ua(); return; }
            if (d is Action<bool> && args.Length > 0 && args[0] is bool) { ((Action<bool>)d)((bool)args[0]); return; }
            ParameterInfo[] ps = d.GetType().GetMethod("Invoke").GetParameters();
            object[] callArgs = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                object v = null;
                if (i >= args.Length || !MemberPath.TryConvert(args[i], ps[i].ParameterType, out v) || v == null)
                    v = ps[i].ParameterType.IsValueType ? Activator.CreateInstance(ps[i].ParameterType) : v;
                callArgs[i] = v;
            }
            try { d.DynamicInvoke(callArgs); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            Unsubscribe();
            if (hook != null) hook.Dispose();
            hook = null;
        }
    }
}

namespace Loxodon.Framework.Binding.Builder
{
    public interface IBindingBuilder
    {
        void Build();
    }

    public abstract class BindingSetBase : IBindingBuilder
    {
        internal readonly BindingContext context;
        protected readonly List<IBindingBuilder> builders = new List<IBindingBuilder>();

        internal BindingSetBase(BindingContext context) { this.context = context; }

        /// <summary>Builds every binding made with Bind since the last Build.</summary>
        public virtual void Build()
        {
            IBindingBuilder[] list = builders.ToArray();
            builders.Clear();
            foreach (IBindingBuilder b in list) b.Build();
        }
    }

    public class BindingSet<TTarget, TSource> : BindingSetBase where TTarget : class
    {
        readonly TTarget target;

        internal BindingSet(BindingContext context, TTarget target) : base(context) { this.target = target; }

        public virtual BindingBuilder<TChildTarget, TSource> Bind<TChildTarget>(TChildTarget target) where TChildTarget : class
        {
            BindingBuilder<TChildTarget, TSource> builder = new BindingBuilder<TChildTarget, TSource>(context, target);
            builders.Add(builder);
            return builder;
        }
    }

    public class BindingBuilder<TTarget, TSource> : IBindingBuilder where TTarget : class
    {
        readonly BindingContext context;
        readonly TTarget target;
        LambdaExpression member, trigger, path;
        bool twoWay;

        internal BindingBuilder(BindingContext context, TTarget target) { this.context = context; this.target = target; }

        public BindingBuilder<TTarget, TSource> For<TResult>(Expression<Func<TTarget, TResult>> memberExpression)
        {
            member = memberExpression;
            return this;
        }

        /// <summary>Target member plus the event after which the target's value is written back to the source.</summary>
        public BindingBuilder<TTarget, TSource> For<TResult>(Expression<Func<TTarget, TResult>> memberExpression,
            Expression<Func<TTarget, UnityEventBase>> updateTriggerExpression)
        {
            member = memberExpression;
            trigger = updateTriggerExpression;
            return this;
        }

        public BindingBuilder<TTarget, TSource> To<TResult>(Expression<Func<TSource, TResult>> path) { this.path = path; return this; }

        public BindingBuilder<TTarget, TSource> To(Expression<Func<TSource, Action>> path) { this.path = path; return this; }

        public BindingBuilder<TTarget, TSource> To<TParameter>(Expression<Func<TSource, Action<TParameter>>> path) { this.path = path; return this; }

        /// <summary>Not in Loxodon: lets To(vm => vm.X.OnTog) with a bool method group compile without a type argument.</summary>
        public BindingBuilder<TTarget, TSource> To(Expression<Func<TSource, Action<bool>>> path) { this.path = path; return this; }

        public BindingBuilder<TTarget, TSource> TwoWay() { twoWay = true; return this; }

        public void Build()
        {
            if (member == null || path == null) throw new InvalidOperationException("binding of " + typeof(TTarget).Name + " needs For(...) and To(...)");
            context.Add(new Binding(context, target, new MemberPath(member),
                trigger == null ? null : new MemberPath(trigger), new MemberPath(path), twoWay));
        }
    }
}
