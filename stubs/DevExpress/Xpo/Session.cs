// Stand-in for DevExpress XPO sessions and units of work: written from the project's callers, not the vendor's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Helpers;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    public enum LockingOption { None, Optimistic }
    public enum OptimisticLockingReadBehavior { Default, Ignore, ReloadObject, Mixed, ThrowException }

    public class ObjectsByKeyQuery
    {
        public ObjectsByKeyQuery(XPClassInfo classInfo, ICollection idCollection) { ClassInfo = classInfo; IdCollection = idCollection; }
        public XPClassInfo ClassInfo { get; }
        public ICollection IdCollection { get; }
    }

    /// <summary>
    /// Keeps one object per row (identity map), loads with the SELECT a criteria makes and writes what was saved
    /// or deleted. Outside a transaction Save and Delete write at once; after BeginTransaction they wait for CommitTransaction.
    /// </summary>
    public class Session : Component
    {
        readonly Dictionary<Type, Dictionary<object, XPBaseObject>> map = new Dictionary<Type, Dictionary<object, XPBaseObject>>();
        internal readonly List<XPBaseObject> toSave = new List<XPBaseObject>(), toDelete = new List<XPBaseObject>();
        bool inTransaction;
        int loading;

        /// <summary>
        /// With XpoDefault.DataLayer unset this stub throws ArgumentNullException, whereas XPO's
        /// parameterless Session falls back to a data layer it builds from
        /// XpoDefault.ConnectionString.
        /// </summary>
        public Session() : this(XpoDefault.DataLayer) { }
        public Session(IDataLayer layer) { DataLayer = layer ?? throw new ArgumentNullException(nameof(layer), "No data layer (XpoDefault.DataLayer is not set)"); }

        public IDataLayer DataLayer { get; }
        public XPDictionary Dictionary => DataLayer.Dictionary;
        /// <summary>Only set by code that hands a session its own connection; sessions on a data layer leave it null.</summary>
        public IDbConnection Connection { get; set; }
        public LockingOption LockingOption { get; set; } = LockingOption.Optimistic;
        public bool TrackPropertiesModifications { get; set; }
        public bool IsObjectModifiedOnNonPersistentPropertyChange { get; set; } = true;
        public OptimisticLockingReadBehavior OptimisticLockingReadBehavior { get; set; }
        public virtual bool InTransaction => inTransaction;
        public bool IsObjectsLoading => loading > 0;
        IDataStore Store => ((BaseDataLayer)DataLayer).ConnectionProvider;
        ConnectionProviderSql Sql => Store as ConnectionProviderSql ?? throw new NotSupportedException("SQL text needs a SQL connection provider");

        public XPClassInfo GetClassInfo(Type type) => Dictionary.GetClassInfo(type);
        public XPClassInfo GetClassInfo<T>() => GetClassInfo(typeof(T));
        public XPClassInfo GetClassInfo(object obj) => GetClassInfo(obj.GetType());

        public void BeginTransaction() => inTransaction = true;
        public void CommitTransaction() { Flush(); inTransaction = false; }
        public void CommitChanges() => CommitTransaction();

        public void RollbackTransaction()
        {
            foreach (var o in toSave.Concat(toDelete)) { o.modified.Clear(); o.deleting = false; }
            toSave.Clear(); toDelete.Clear();
            inTransaction = false;
        }

        public void Save(object obj)
        {
            var o = (XPBaseObject)obj;
            if (!toSave.Contains(o)) toSave.Add(o);
            if (!InTransaction) Flush();
        }

        public void Delete(object obj)
        {
            MarkDeleted((XPBaseObject)obj);
            if (!InTransaction) Flush();
        }

        public void Delete(ICollection objects)
        {
            foreach (var o in objects.Cast<XPBaseObject>().ToList()) MarkDeleted(o);
            if (!InTransaction) Flush();
        }

        void MarkDeleted(XPBaseObject o)
        {
            if (o.deleting || o.IsDeleted) return;
            o.deleting = true;
            foreach (var m in o.ClassInfo.CollectionProperties.Where(m => m.IsAggregated))
                foreach (var child in ((IEnumerable)m.GetValue(o)).Cast<XPBaseObject>().ToList()) MarkDeleted(child);
            toSave.Remove(o);
            if (!o.isNew) toDelete.Add(o); else { o.IsDeleted = true; ObjectDeleted?.Invoke(o); }
        }

        /// <summary>Raised for an object once it is deleted; the loaded collections of the session drop it.</summary>
        internal event Action<XPBaseObject> ObjectDeleted;

        /// <summary>In a unit of work every change is written at commit without Save.</summary>
        internal virtual void ObjectChanged(XPBaseObject o) { }

        public object GetKeyValue(object obj) => GetClassInfo(obj).KeyProperty.GetValue(obj);

        public T GetObjectByKey<T>(object key) => (T)GetObjectByKey(typeof(T), key);
        public T GetObjectByKey<T>(object key, bool alwaysGetFromDb) => (T)GetObjectByKey(GetClassInfo(typeof(T)), key, alwaysGetFromDb);
        public object GetObjectByKey(Type type, object key) => GetObjectByKey(GetClassInfo(type), key, false);

        public object GetObjectByKey(XPClassInfo ci, object key, bool alwaysGetFromDb)
        {
            if (key == null) return null;
            key = Storage.FromDb(ci.KeyProperty.MemberType, key);
            if (!alwaysGetFromDb && map.TryGetValue(ci.ClassType, out var m) && m.TryGetValue(key, out var o)) return o;
            return Load(ci, new BinaryOperator(ci.KeyProperty.Name, key), null, 0, true).FirstOrDefault();
        }

        /// <summary>One collection per query, its objects in the order of the keys given; keys without a row are skipped.</summary>
        public ICollection[] GetObjectsByKey(ObjectsByKeyQuery[] queries, bool alwaysGetFromDb) => queries.Select(q =>
        {
            var keys = q.IdCollection.Cast<object>().Select(k => Storage.FromDb(q.ClassInfo.KeyProperty.MemberType, k)).ToList();
            var found = keys.Count == 0 ? new List<XPBaseObject>() :
                Load(q.ClassInfo, new InOperator(new OperandProperty(q.ClassInfo.KeyProperty.Name), keys.Select(k => new OperandValue(k))), null, 0, alwaysGetFromDb);
            var byKey = found.ToDictionary(o => q.ClassInfo.KeyProperty.GetValue(o));
            return (ICollection)keys.Where(byKey.ContainsKey).Select(k => byKey[k]).ToList();
        }).ToArray();

        /// <summary>Sends the text as given on the data layer's connection.</summary>
        public object ExecuteScalar(string sql) => Sql.ExecuteScalar(sql);

        public SelectedData ExecuteSproc(string sprocName, params OperandValue[] parameters) => Sql.ExecuteSproc(sprocName, parameters.Select(p => Storage.Plain(p.Value)).ToArray());

        internal List<XPBaseObject> Load(XPClassInfo ci, CriteriaOperator criteria, SortingCollection sorting, int top, bool refresh)
        {
            var cols = ci.PersistentProperties.Select(m => m.MappingField).ToList();
            if (ci.OptimisticLocking) cols.Add(XPClassInfo.OptimisticLockFieldName);
            var where = Translate(ci, criteria);
            if (ci.DeferredDeletion) where = CriteriaOperator.And(where, new UnaryOperator(UnaryOperatorType.IsNull, new OperandProperty(XPClassInfo.GCRecordFieldName)));
            var sort = sorting?.Select(s => new SortProperty(Column(ci, s.PropertyName, out _), s.Direction)).ToList();
            var rows = Store.Select(ci.TableName, cols, where, sort, top);
            return rows.Select(r => Materialize(ci, r, refresh)).ToList();
        }

        XPBaseObject Materialize(XPClassInfo ci, object[] row, bool refresh)
        {
            var props = ci.PersistentProperties;
            var key = Storage.FromDb(ci.KeyProperty.MemberType, row[0]);
            if (!map.TryGetValue(ci.ClassType, out var m)) map[ci.ClassType] = m = new Dictionary<object, XPBaseObject>();
            loading++;
            try
            {
                if (m.TryGetValue(key, out var o) && (!refresh || o.modified.Count > 0 || o.deleting)) return o;
                if (o == null)
                {
                    o = (XPBaseObject)Activator.CreateInstance(ci.ClassType, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new object[] { this }, CultureInfo.InvariantCulture);
                    ci.KeyProperty.SetValue(o, key);
                    m[key] = o;
                }
                o.isNew = false;
                for (int i = 1; i < props.Count; i++) props[i].SetValue(o, FromStorage(props[i], row[i]));
                if (ci.OptimisticLocking) o.lockValue = row[props.Count] == null ? (int?)null : Convert.ToInt32(row[props.Count]);
                return o;
            }
            finally { loading--; }
        }

        /// <summary>The object's own values from its row, as XPO's Reload(object); its collections keep what they hold.</summary>
        internal void Reload(XPBaseObject o)
        {
            o.modified.Clear();
            toSave.Remove(o);
            if (o.isNew) return;
            Load(o.ClassInfo, new BinaryOperator(o.ClassInfo.KeyProperty.Name, o.ClassInfo.KeyProperty.GetValue(o)), null, 0, true);
        }

        object FromStorage(XPMemberInfo m, object raw)
        {
            if (m.ReferenceType != null) return raw == null ? null : GetObjectByKey(m.ReferenceType, raw, false);
            if (m.Converter != null) return m.Converter.ConvertFromStorageType(raw == null ? null : Storage.FromDb(m.Converter.StorageType, raw));
            return Storage.FromDb(m.MemberType, raw);
        }

        object ToStorage(XPMemberInfo m, object v, Dictionary<XPBaseObject, ModificationStatement> inserts)
        {
            if (m.ReferenceType != null)
            {
                var r = (XPBaseObject)v;
                if (r == null) return null;
                if (inserts.TryGetValue(r, out var st) && st.IdentityColumn != null) return st;
                return Storage.Plain(r.ClassInfo.KeyProperty.GetValue(r));
            }
            if (m.Converter != null) v = m.Converter.ConvertToStorageType(v);
            return v is DateTime d && d == DateTime.MinValue ? null : Storage.Plain(v);
        }

        /// <summary>Property names become column names; a reference may be written by its key ("ref.key" or the key value).</summary>
        string Column(XPClassInfo ci, string path, out XPMemberInfo member)
        {
            var parts = path.Split('.');
            member = ci.GetMember(parts[0]);
            if (parts.Length == 2 && member.ReferenceType != null && string.Equals(member.ReferenceType.KeyProperty.Name, parts[1], StringComparison.OrdinalIgnoreCase))
                return member.MappingField;
            // A path through a reference to any member but that reference's key throws here, in
            // sorting as in criteria, while XPO follows such paths (for example Customer.Name) by
            // joining the referenced table.
            if (parts.Length > 1) throw new NotSupportedException("Criteria path " + path + " (only a reference's key may follow the dot)");
            return member.MappingField;
        }

        CriteriaOperator Translate(XPClassInfo ci, CriteriaOperator op, XPMemberInfo context = null)
        {
            switch (op)
            {
                case null: return null;
                case OperandProperty p: return new OperandProperty(Column(ci, p.PropertyName, out _));
                case OperandValue v: return new OperandValue(CriteriaValue(context, v.Value));
                case BinaryOperator b:
                    var ctx = Member(ci, b.LeftOperand) ?? Member(ci, b.RightOperand);
                    return new BinaryOperator(Translate(ci, b.LeftOperand, ctx), Translate(ci, b.RightOperand, ctx), b.OperatorType);
                case InOperator i:
                    var ictx = Member(ci, i.LeftOperand);
                    return new InOperator(Translate(ci, i.LeftOperand), i.Operands.Select(o => Translate(ci, o, ictx)));
                case GroupOperator g: return new GroupOperator(g.OperatorType, g.Operands.Select(o => Translate(ci, o)).ToArray());
                case UnaryOperator u: return new UnaryOperator(u.OperatorType, Translate(ci, u.Operand));
                // ToStr of a value (an enum gives its name) is the text compared
                case FunctionOperator ts when ts.OperatorType == FunctionOperatorType.ToStr && ts.Operands.Count == 1 && ts.Operands[0] is OperandValue tv:
                    return new OperandValue(CriteriaValue(context, Convert.ToString(tv.Value, System.Globalization.CultureInfo.InvariantCulture)));
                case FunctionOperator f: return new FunctionOperator(f.OperatorType, f.Operands.Select(o => Translate(ci, o)).ToArray());
            }
            // Other criteria kinds, such as BetweenOperator, ContainsOperator or aggregates over
            // collections, throw NotSupportedException in this stub, while XPO translates them
            // into SQL.
            throw new NotSupportedException(op.GetType().Name);
        }

        XPMemberInfo Member(XPClassInfo ci, CriteriaOperator op)
        {
            if (op is FunctionOperator f && f.OperatorType == FunctionOperatorType.Upper) return null;
            if (!(op is OperandProperty p)) return null;
            Column(ci, p.PropertyName, out var m);
            return m;
        }

        /// <summary>A value compared with a property is stored as that property would store it (converter, reference key, enum number).</summary>
        static object CriteriaValue(XPMemberInfo m, object v)
        {
            if (v is XPBaseObject o) return Storage.Plain(o.Session.GetKeyValue(o));
            if (v == null || m == null) return Storage.Plain(v);
            if (m.ReferenceType != null) return Storage.Plain(Storage.FromDb(m.ReferenceType.KeyProperty.MemberType, v));
            var t = Nullable.GetUnderlyingType(m.MemberType) ?? m.MemberType;
            if (m.Converter != null && t.IsInstanceOfType(v)) return Storage.Plain(m.Converter.ConvertToStorageType(v));
            if (t == typeof(Guid) && v is string s) return new Guid(s);
            return Storage.Plain(v);
        }

        /// <summary>Writes what was saved or deleted in one transaction; referenced new objects are inserted first.</summary>
        void Flush()
        {
            if (toSave.Count == 0 && toDelete.Count == 0) return;
            var stmts = new List<ModificationStatement>();
            var inserts = new Dictionary<XPBaseObject, ModificationStatement>();
            var saved = new List<Tuple<XPBaseObject, ModificationStatement>>();
            var done = new HashSet<XPBaseObject>();
            void Add(XPBaseObject o)
            {
                if (o.deleting || o.IsDeleted || !done.Add(o)) return;
                var ci = o.ClassInfo;
                foreach (var m in ci.PersistentProperties.Where(p => p.ReferenceType != null))
                    if (m.GetValue(o) is XPBaseObject r && r.isNew && r.Session == this) Add(r);
                var st = new ModificationStatement { Table = ci.TableName };
                if (o.isNew)
                {
                    st.Kind = ModificationKind.Insert;
                    inserts[o] = st;
                    foreach (var m in ci.PersistentProperties)
                        if (m.IsKey && m.IsAutoGenerate && m.MemberType != typeof(Guid)) st.IdentityColumn = m.MappingField;
                        else
                        {
                            if (m.IsKey && m.IsAutoGenerate && (Guid)m.GetValue(o) == Guid.Empty) { loading++; m.SetValue(o, Guid.NewGuid()); loading--; }
                            st.Columns.Add(m.MappingField); st.Values.Add(ToStorage(m, m.GetValue(o), inserts));
                        }
                    if (ci.OptimisticLocking) { st.Columns.Add(XPClassInfo.OptimisticLockFieldName); st.Values.Add(0); }
                }
                else
                {
                    var cols = ci.PersistentProperties.Skip(1).Where(m => !TrackPropertiesModifications || o.modified.Any(n => string.Equals(n.Trim(), m.Name, StringComparison.OrdinalIgnoreCase))).ToList();
                    if (cols.Count == 0) { saved.Add(Tuple.Create(o, (ModificationStatement)null)); return; }
                    st.Kind = ModificationKind.Update;
                    foreach (var m in cols) { st.Columns.Add(m.MappingField); st.Values.Add(ToStorage(m, m.GetValue(o), inserts)); }
                    st.Where = RowCondition(o);
                    if (ci.OptimisticLocking) { st.Columns.Add(XPClassInfo.OptimisticLockFieldName); st.Values.Add((o.lockValue ?? 0) + 1); }
                }
                stmts.Add(st); saved.Add(Tuple.Create(o, st));
            }
            foreach (var o in toSave.ToList()) Add(o);
            foreach (var o in toDelete)
            {
                var ci = o.ClassInfo;
                var st = new ModificationStatement { Table = ci.TableName, Where = RowCondition(o) };
                if (ci.DeferredDeletion)
                {
                    st.Kind = ModificationKind.Update;
                    st.Columns.Add(XPClassInfo.GCRecordFieldName); st.Values.Add(new Random().Next(1, int.MaxValue));
                }
                else st.Kind = ModificationKind.Delete;
                stmts.Add(st);
            }
            Store.Modify(stmts);
            foreach (var s in saved)
            {
                var o = s.Item1;
                if (s.Item2 != null && s.Item2.IdentityColumn != null) { loading++; o.ClassInfo.KeyProperty.SetValue(o, Storage.FromDb(o.ClassInfo.KeyProperty.MemberType, s.Item2.Identity)); loading--; }
                if (s.Item2 != null && o.ClassInfo.OptimisticLocking) o.lockValue = o.isNew ? 0 : (o.lockValue ?? 0) + 1;
                o.isNew = false; o.modified.Clear();
                Register(o);
            }
            var deleted = toDelete.ToList();
            foreach (var o in toDelete)
            {
                o.IsDeleted = true; o.deleting = false;
                if (map.TryGetValue(o.GetType(), out var m)) m.Remove(o.ClassInfo.KeyProperty.GetValue(o));
            }
            toSave.Clear(); toDelete.Clear();
            foreach (var o in deleted) ObjectDeleted?.Invoke(o);
        }

        CriteriaOperator RowCondition(XPBaseObject o)
        {
            var ci = o.ClassInfo;
            CriteriaOperator c = new BinaryOperator(new OperandProperty(ci.KeyProperty.MappingField), new OperandValue(Storage.Plain(ci.KeyProperty.GetValue(o))), BinaryOperatorType.Equal);
            if (ci.OptimisticLocking && LockingOption == LockingOption.Optimistic)
                c = CriteriaOperator.And(c, new BinaryOperator(new OperandProperty(XPClassInfo.OptimisticLockFieldName), new OperandValue(o.lockValue), BinaryOperatorType.Equal));
            return c;
        }

        void Register(XPBaseObject o)
        {
            if (!map.TryGetValue(o.GetType(), out var m)) map[o.GetType()] = m = new Dictionary<object, XPBaseObject>();
            m[o.ClassInfo.KeyProperty.GetValue(o)] = o;
        }
    }

    /// <summary>Every change made in it (new objects, changed properties, deletes) is written at CommitTransaction/CommitChanges.</summary>
    public class UnitOfWork : Session
    {
        public UnitOfWork() { }
        public UnitOfWork(IDataLayer layer) : base(layer) { }
        public override bool InTransaction => true;
        internal override void ObjectChanged(XPBaseObject o) { if (!toSave.Contains(o) && !o.deleting) toSave.Add(o); }
    }

    /// <summary>
    /// This behaves exactly as UnitOfWork here, whereas XPO's ExplicitUnitOfWork keeps one database
    /// transaction open from its first database access until commit or rollback, holding the locks
    /// on the rows it has touched.
    /// </summary>
    public class ExplicitUnitOfWork : UnitOfWork
    {
        public ExplicitUnitOfWork() { }
        public ExplicitUnitOfWork(IDataLayer layer) : base(layer) { }
    }

    static class Storage
    {
        /// <summary>The value as the database holds it: enums as numbers.</summary>
        public static object Plain(object v) => v is Enum e ? Convert.ChangeType(e, Enum.GetUnderlyingType(e.GetType()), CultureInfo.InvariantCulture) : v;

        /// <summary>A database value as the member's type; null becomes the type's default (DateTime.MinValue for DateTime).</summary>
        public static object FromDb(Type t, object raw)
        {
            if (raw == null || raw is DBNull) return t.IsValueType && Nullable.GetUnderlyingType(t) == null ? Activator.CreateInstance(t) : null;
            var u = Nullable.GetUnderlyingType(t) ?? t;
            if (u.IsInstanceOfType(raw)) return raw;
            if (u.IsEnum) return Enum.ToObject(u, raw is string es ? Enum.Parse(u, es) : Convert.ChangeType(raw, Enum.GetUnderlyingType(u), CultureInfo.InvariantCulture));
            if (u == typeof(Guid)) return raw is byte[] gb ? new Guid(gb) : new Guid(raw.ToString());
            if (u == typeof(TimeSpan)) return raw is string ts ? TimeSpan.Parse(ts, CultureInfo.InvariantCulture) : TimeSpan.FromTicks(Convert.ToInt64(raw));
            if (u == typeof(char) && raw is string cs) return cs.Length > 0 ? cs[0] : '\0';
            return Convert.ChangeType(raw, u, CultureInfo.InvariantCulture);
        }
    }
}
