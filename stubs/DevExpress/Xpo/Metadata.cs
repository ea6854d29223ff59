// Stand-in for DevExpress XPO attributes and metadata (class/member mapping): written from the project's callers, not the vendor's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    /// <summary>On a class: its table; on a property: its column (or makes a read-only property persistent).</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class PersistentAttribute : Attribute
    {
        public PersistentAttribute() { }
        public PersistentAttribute(string mapTo) { MapTo = mapTo; }
        public string MapTo { get; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class NonPersistentAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class KeyAttribute : Attribute
    {
        public KeyAttribute() { }
        public KeyAttribute(bool autoGenerate) { AutoGenerate = autoGenerate; }
        public bool AutoGenerate { get; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class SizeAttribute : Attribute
    {
        public const int Unlimited = -1;
        public SizeAttribute(int size) { Size = size; }
        public int Size { get; }
    }

    /// <summary>Pairs a reference property with the collection on the other class that has the same name.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class AssociationAttribute : Attribute
    {
        public AssociationAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    /// <summary>The children of an aggregated collection are deleted with their parent.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class AggregatedAttribute : Attribute { }

    /// <summary>Used only when XPO creates the column; the stand-in never creates tables.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class ColumnDbDefaultValueAttribute : Attribute
    {
        public ColumnDbDefaultValueAttribute(string defaultValue) { DefaultValue = defaultValue; }
        public string DefaultValue { get; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class ValueConverterAttribute : Attribute
    {
        public ValueConverterAttribute(Type converterType) { ConverterType = converterType; }
        public Type ConverterType { get; }
        public ValueConverter Converter => (ValueConverter)Activator.CreateInstance(ConverterType);
    }

    /// <summary>True: Delete marks the row with GCRecord instead of removing it, and loads skip marked rows.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DeferredDeletionAttribute : Attribute
    {
        public DeferredDeletionAttribute() : this(true) { }
        public DeferredDeletionAttribute(bool enabled) { Enabled = enabled; }
        public bool Enabled { get; }
    }
}

namespace DevExpress.Xpo.Metadata
{
    public abstract class ValueConverter
    {
        public abstract object ConvertFromStorageType(object value);
        public abstract object ConvertToStorageType(object value);
        public abstract Type StorageType { get; }
    }

    public abstract class XPDictionary
    {
        readonly Dictionary<Type, XPClassInfo> classes = new Dictionary<Type, XPClassInfo>();

        public XPClassInfo GetClassInfo(Type type)
        {
            lock (classes)
            {
                if (!classes.TryGetValue(type, out var ci))
                {
                    if (!typeof(XPBaseObject).IsAssignableFrom(type)) throw new ArgumentException(type.FullName + " is not a persistent class");
                    classes[type] = ci = new XPClassInfo(this, type);
                    ci.Build();
                }
                return ci;
            }
        }

        public XPClassInfo[] GetDataStoreSchema(params XPClassInfo[] classes) => classes;
        public XPClassInfo[] GetDataStoreSchema(params Type[] types) => types.Select(GetClassInfo).ToArray();
        public XPClassInfo[] GetDataStoreSchema(params Assembly[] assemblies) =>
            GetDataStoreSchema(assemblies.SelectMany(a => a.GetTypes()).Where(t => !t.IsAbstract && !t.ContainsGenericParameters && typeof(XPBaseObject).IsAssignableFrom(t)).ToArray());
    }

    public class ReflectionDictionary : XPDictionary { }

    public class XPClassInfo
    {
        internal XPClassInfo(XPDictionary dictionary, Type type) { Dictionary = dictionary; ClassType = type; }
        public XPDictionary Dictionary { get; }
        public Type ClassType { get; }
        public string TableName { get; private set; }
        public XPMemberInfo KeyProperty { get; private set; }
        /// <summary>Mapped to columns: the key first, then the other persistent properties and references.</summary>
        public List<XPMemberInfo> PersistentProperties { get; } = new List<XPMemberInfo>();
        public List<XPMemberInfo> CollectionProperties { get; } = new List<XPMemberInfo>();
        /// <summary>XPCustomObject and XPObject keep an OptimisticLockField column; XPLiteObject does not.</summary>
        public bool OptimisticLocking { get; private set; }
        public bool DeferredDeletion { get; private set; }
        public const string OptimisticLockFieldName = "OptimisticLockField", GCRecordFieldName = "GCRecord";

        internal void Build()
        {
            TableName = ClassType.GetCustomAttribute<PersistentAttribute>(true)?.MapTo ?? ClassType.Name;
            // Locking follows the base class alone, so every XPCustomObject or XPObject gets the
            // OptimisticLockField column; XPO also lets an [OptimisticLocking(false)] attribute on
            // the class turn it off, and this stub has no such attribute.
            OptimisticLocking = typeof(XPCustomObject).IsAssignableFrom(ClassType);
            DeferredDeletion = ClassType.GetCustomAttribute<DeferredDeletionAttribute>(true)?.Enabled ?? false;
            var stubAssembly = typeof(XPBaseObject).Assembly;
            // Only properties are gathered, so a field is never mapped here, even with
            // [Persistent] or [Key], although the attribute targets allow fields; XPO maps
            // persistent fields as well as properties.
            var props = new List<PropertyInfo>();
            for (var t = ClassType; t != null && t.Assembly != stubAssembly || t == typeof(XPObject); t = t.BaseType)
                props.InsertRange(0, t.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .Where(p => p.GetIndexParameters().Length == 0 && !props.Any(q => q.Name == p.Name)));
            foreach (var p in props)
            {
                if (p.IsDefined(typeof(NonPersistentAttribute), true)) continue;
                var m = new XPMemberInfo(this, p);
                if (m.IsAssociationList) { CollectionProperties.Add(m); continue; }
                bool persistent = p.IsDefined(typeof(PersistentAttribute), true) || p.CanWrite && p.GetGetMethod() != null && p.GetSetMethod() != null;
                if (!persistent || typeof(System.Collections.ICollection).IsAssignableFrom(p.PropertyType) && p.PropertyType != typeof(byte[])) continue; // byte[] is a column (BUF_ZALACZNIK.PLIK)
                if (m.IsKey) { KeyProperty = m; PersistentProperties.Insert(0, m); } else PersistentProperties.Add(m);
            }
            if (KeyProperty == null) throw new InvalidOperationException(ClassType.FullName + " has no [Key] property");
        }

        public XPMemberInfo FindMember(string name) =>
            PersistentProperties.Concat(CollectionProperties).FirstOrDefault(m => m.Name == name)
            ?? PersistentProperties.Concat(CollectionProperties).FirstOrDefault(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase));

        public XPMemberInfo GetMember(string name) => FindMember(name) ?? throw new InvalidOperationException(ClassType.Name + " has no persistent member " + name);

        public override string ToString() => ClassType.FullName;
    }

    public class XPMemberInfo
    {
        readonly PropertyInfo prop;
        internal XPMemberInfo(XPClassInfo owner, PropertyInfo p)
        {
            Owner = owner; prop = p; Name = p.Name;
            var key = p.GetCustomAttribute<KeyAttribute>(true);
            IsKey = key != null; IsAutoGenerate = key?.AutoGenerate ?? false;
            MappingField = p.GetCustomAttribute<PersistentAttribute>(true)?.MapTo ?? p.Name;
            AssociationName = p.GetCustomAttribute<AssociationAttribute>(true)?.Name;
            IsAggregated = p.IsDefined(typeof(AggregatedAttribute), true);
            Converter = p.GetCustomAttribute<ValueConverterAttribute>(true)?.Converter;
            var t = p.PropertyType;
            if (AssociationName != null && t.IsGenericType && typeof(XPBaseCollection).IsAssignableFrom(t)) { IsAssociationList = true; CollectionElementType = t.GetGenericArguments()[0]; }
        }
        public XPClassInfo Owner { get; }
        public string Name { get; }
        public string MappingField { get; }
        public Type MemberType => prop.PropertyType;
        public bool IsKey { get; }
        public bool IsAutoGenerate { get; }
        public string AssociationName { get; }
        public bool IsAssociationList { get; }
        public bool IsAggregated { get; }
        public Type CollectionElementType { get; }
        public ValueConverter Converter { get; }
        /// <summary>The class a reference property points to (its column holds that class's key), else null.</summary>
        public XPClassInfo ReferenceType => !IsAssociationList && typeof(XPBaseObject).IsAssignableFrom(MemberType) ? Owner.Dictionary.GetClassInfo(MemberType) : null;
        public object GetValue(object obj) => prop.GetValue(obj);
        public void SetValue(object obj, object value) => prop.SetValue(obj, value);
        public override string ToString() => Owner.ClassType.Name + "." + Name;
    }
}

namespace DevExpress.Xpo.Metadata.Helpers
{
    public interface IXPDictionaryProvider
    {
        XPDictionary Dictionary { get; }
    }
}
