// Stand-in for DevExpress XPO persistent base classes and collections: written from the project's callers, not the vendor's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    public abstract class XPBaseObject : INotifyPropertyChanged
    {
        internal bool isNew = true, deleting;
        internal int? lockValue;
        internal readonly HashSet<string> modified = new HashSet<string>();
        internal readonly Dictionary<string, XPBaseCollection> collections = new Dictionary<string, XPBaseCollection>();

        /// <summary>A new object (not one being loaded) gets AfterConstruction.</summary>
        protected XPBaseObject(Session session)
        {
            Session = session ?? XpoDefault.Session;
            if (!Session.IsObjectsLoading) AfterConstruction();
        }

        public Session Session { get; }
        public XPClassInfo ClassInfo => Session.GetClassInfo(GetType());
        public bool IsLoading => Session.IsObjectsLoading;
        public bool IsDeleted { get; internal set; }
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void AfterConstruction() { }
        public virtual void Save() => Session.Save(this);
        public virtual void Delete() => Session.Delete(this);
        public virtual void Reload() => Session.Reload(this);

        /// <summary>Sets the field; a real change marks the property modified (saved by the next commit) and keeps association collections in step.</summary>
        protected bool SetPropertyValue<T>(string propertyName, ref T propertyValueHolder, T newValue)
        {
            if (EqualityComparer<T>.Default.Equals(propertyValueHolder, newValue)) return false;
            T old = propertyValueHolder;
            propertyValueHolder = newValue;
            if (!IsLoading) OnChanged(propertyName, old, newValue);
            return true;
        }

        protected virtual void OnChanged(string propertyName, object oldValue, object newValue)
        {
            var m = ClassInfo.FindMember(propertyName.Trim());
            if (m != null || Session.IsObjectModifiedOnNonPersistentPropertyChange)
            {
                modified.Add(propertyName);
                Session.ObjectChanged(this);
            }
            if (m?.AssociationName != null && m.ReferenceType != null)
            {
                (oldValue as XPBaseObject)?.Association(m.AssociationName)?.Unlink(this);
                (newValue as XPBaseObject)?.Association(m.AssociationName)?.Link(this);
            }
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        XPBaseCollection Association(string name) => collections.Values.FirstOrDefault(c => c.AssociationName == name);

        /// <summary>The objects whose reference with the same [Association] name points here; loaded on first use.</summary>
        protected XPCollection<T> GetCollection<T>(string propertyName) where T : class
        {
            if (collections.TryGetValue(propertyName, out var c)) return (XPCollection<T>)c;
            var m = ClassInfo.GetMember(propertyName);
            var back = Session.GetClassInfo(typeof(T)).PersistentProperties.FirstOrDefault(p => p.AssociationName == m.AssociationName && p.ReferenceType != null)
                ?? throw new InvalidOperationException("No reference with association " + m.AssociationName + " on " + typeof(T).Name);
            var coll = new XPCollection<T>(Session) { owner = this, backReference = back, AssociationName = m.AssociationName };
            collections[propertyName] = coll;
            return coll;
        }
    }

    [DeferredDeletion(false)]
    public abstract class XPLiteObject : XPBaseObject { protected XPLiteObject(Session session) : base(session) { } }

    /// <summary>Keeps an OptimisticLockField column and, unless [DeferredDeletion(false)], deletes by setting GCRecord.</summary>
    [DeferredDeletion(true)]
    public abstract class XPCustomObject : XPBaseObject { protected XPCustomObject(Session session) : base(session) { } }

    public abstract class XPObject : XPCustomObject
    {
        protected XPObject(Session session) : base(session) { }
        int oid;
        [Key(true), Persistent("OID")]
        public int Oid { get => oid; set => SetPropertyValue(nameof(Oid), ref oid, value); }
    }

    public class SortProperty
    {
        public SortProperty(string propertyName, SortingDirection direction) { PropertyName = propertyName; Direction = direction; }
        public string PropertyName { get; set; }
        public SortingDirection Direction { get; set; }
    }

    public class SortingCollection : List<SortProperty> { }

    /// <summary>Objects of one class that match Criteria, loaded on first use (or by Load) and again by Reload.</summary>
    public abstract class XPBaseCollection : Component, IList, ISupportInitialize, ITypedList, IBindingList, ICancelAddNew
    {
        internal XPBaseObject owner;
        internal XPMemberInfo backReference;
        internal string AssociationName;
        readonly List<object> items = new List<object>();
        bool loaded;
        CriteriaOperator criteria;
        SortingCollection sorting;
        int top;
        Session session;

        protected XPBaseCollection() { }
        protected XPBaseCollection(Session session) { Watch(session); }

        protected abstract Type ElementType { get; }
        public Session Session { get => session; set { Watch(value); Reset(); } }

        /// <summary>A loaded collection drops an object of its session once it is deleted, and tells the bound controls.</summary>
        void Watch(Session s)
        {
            if (session != null) session.ObjectDeleted -= Forget;
            session = s;
            if (s != null) s.ObjectDeleted += Forget;
        }
        void Forget(XPBaseObject o)
        {
            int i = loaded ? items.IndexOf(o) : -1;
            if (i < 0) return;
            items.RemoveAt(i);
            ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.ItemDeleted, i));
        }
        public CriteriaOperator Criteria { get => criteria; set { criteria = value; Reset(); } }
        public string CriteriaString { get => criteria?.ToString(); set => Criteria = CriteriaOperator.Parse(value); }
        public SortingCollection Sorting { get => sorting; set { sorting = value; Reset(); } }
        public int TopReturnedObjects { get => top; set { top = value; Reset(); } }
        public bool IsLoaded => loaded;

        internal void Reset() { loaded = false; items.Clear(); Changed(); }
        public void Load() { if (!loaded) Fetch(); }
        public void Reload() { Fetch(); Changed(); }

        void Fetch()
        {
            items.Clear();
            if (session == null || ElementType == null) return; // designer time: nothing to load yet
            loaded = true;
            var ci = session.GetClassInfo(ElementType);
            var c = owner == null ? criteria : CriteriaOperator.And(new BinaryOperator(new OperandProperty(backReference.Name), new OperandValue(owner), BinaryOperatorType.Equal), criteria);
            if (owner == null || !owner.isNew) items.AddRange(session.Load(ci, c, sorting, top, true).Where(o => !o.IsDeleted && !o.deleting));
            if (owner == null) return;
            // Children changed in the session but not yet written follow their reference.
            items.AddRange(session.toSave.Where(o => ElementType.IsInstanceOfType(o) && backReference.GetValue(o) == owner && !items.Contains(o)));
            items.RemoveAll(o => backReference.GetValue(o) != owner);
        }

        protected List<object> Items { get { Load(); return items; } }

        /// <summary>A child whose reference is set to or away from the owner joins or leaves the loaded collection, and the bound controls are told.</summary>
        internal void Link(XPBaseObject child) { if (loaded && !items.Contains(child)) { items.Add(child); ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.ItemAdded, items.Count - 1)); } }
        internal void Unlink(XPBaseObject child) { Forget(child); }

        /// <summary>Adding to an association collection sets the child's reference to the owner.</summary>
        protected int AddObject(object o)
        {
            if (backReference != null && backReference.GetValue(o) != owner) backReference.SetValue(o, owner);
            if (!Items.Contains(o)) items.Add(o);
            return items.IndexOf(o);
        }

        protected bool RemoveObject(object o) => Items.Remove(o);

        public int Count => Items.Count;
        object IList.this[int index] { get => Items[index]; set => throw new NotSupportedException(); }
        int IList.Add(object value) => AddObject(value);
        bool IList.Contains(object value) => Items.Contains(value);
        void IList.Clear() => Items.Clear();
        int IList.IndexOf(object value) => Items.IndexOf(value);
        void IList.Insert(int index, object value) => AddObject(value);
        void IList.Remove(object value) => RemoveObject(value);
        void IList.RemoveAt(int index) => RemoveObject(Items[index]);
        bool IList.IsReadOnly => false;
        bool IList.IsFixedSize => false;
        void ICollection.CopyTo(Array array, int index) => ((ICollection)Items).CopyTo(array, index);
        object ICollection.SyncRoot => items;
        bool ICollection.IsSynchronized => false;
        IEnumerator IEnumerable.GetEnumerator() => Items.ToList().GetEnumerator();
        public void BeginInit() { }
        public void EndInit() { }
        /// <summary>The properties of the collection's class, also before it holds objects (grids bind to them and their collections).</summary>
        PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors) => ElementType == null ? PropertyDescriptorCollection.Empty : TypeDescriptor.GetProperties(ElementType);
        string ITypedList.GetListName(PropertyDescriptor[] listAccessors) => ElementType?.Name ?? "";
        /// <summary>Bound controls are told when the criteria, session or sorting change and on Reload; AddNew makes an object of the class in the session.</summary>
        public event ListChangedEventHandler ListChanged;
        void Changed() => ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.Reset, -1));
        object IBindingList.AddNew() { var o = Activator.CreateInstance(ElementType, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new object[] { session }, null); AddObject(o); return addedNew = o; }
        object addedNew;
        // The object AddNew made leaves the list again when it is cancelled before anything of it is saved; EndNew keeps it.
        void ICancelAddNew.CancelNew(int itemIndex) { if (itemIndex >= 0 && itemIndex < Count && Items[itemIndex] == addedNew && ((XPBaseObject)addedNew).isNew) Forget((XPBaseObject)addedNew); addedNew = null; }
        void ICancelAddNew.EndNew(int itemIndex) { if (itemIndex >= 0 && itemIndex < Count && Items[itemIndex] == addedNew) addedNew = null; }
        bool IBindingList.AllowNew => session != null && ElementType != null;
        bool IBindingList.AllowEdit => true;
        bool IBindingList.AllowRemove => true;
        bool IBindingList.SupportsChangeNotification => true;
        bool IBindingList.SupportsSearching => false;
        bool IBindingList.SupportsSorting => false;
        bool IBindingList.IsSorted => false;
        PropertyDescriptor IBindingList.SortProperty => null;
        ListSortDirection IBindingList.SortDirection => ListSortDirection.Ascending;
        void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction) => throw new NotSupportedException();
        void IBindingList.RemoveSort() => throw new NotSupportedException();
        int IBindingList.Find(PropertyDescriptor property, object key) => throw new NotSupportedException();
        void IBindingList.AddIndex(PropertyDescriptor property) { }
        void IBindingList.RemoveIndex(PropertyDescriptor property) { }
    }

    public class XPCollection<T> : XPBaseCollection, IList<T> where T : class
    {
        public XPCollection() { }
        public XPCollection(Session session) : base(session) { }
        public XPCollection(Session session, CriteriaOperator criteria, params SortProperty[] sortProperties) : base(session)
        {
            Criteria = criteria;
            if (sortProperties.Length > 0) { var s = new SortingCollection(); s.AddRange(sortProperties); Sorting = s; }
        }

        protected override Type ElementType => typeof(T);
        public T this[int index] { get => (T)Items[index]; set => throw new NotSupportedException(); }
        public void Add(T item) => AddObject(item);
        public bool Remove(T item) => RemoveObject(item);
        public bool Contains(T item) => Items.Contains(item);
        public int IndexOf(T item) => Items.IndexOf(item);
        public IEnumerator<T> GetEnumerator() => Items.Cast<T>().ToList().GetEnumerator();
        void IList<T>.Insert(int index, T item) => AddObject(item);
        void IList<T>.RemoveAt(int index) => RemoveObject(Items[index]);
        void ICollection<T>.Clear() => Items.Clear();
        void ICollection<T>.CopyTo(T[] array, int arrayIndex) => Items.Cast<T>().ToList().CopyTo(array, arrayIndex);
        bool ICollection<T>.IsReadOnly => false;
    }

    /// <summary>The designer form: the class is given by ObjectType.</summary>
    public class XPCollection : XPBaseCollection
    {
        public XPCollection() { }
        public XPCollection(IContainer container) { container.Add(this); }
        public XPCollection(Session session, Type objectType) : base(session) { ObjectType = objectType; }
        public Type ObjectType { get; set; }
        /// <summary>
        /// DisplayableProperties is stored but never read, so bound controls are offered every
        /// property of ObjectType; in XPO it narrows the properties a collection offers for
        /// binding.
        /// </summary>
        public string DisplayableProperties { get; set; }
        protected override Type ElementType => ObjectType;
    }
}
