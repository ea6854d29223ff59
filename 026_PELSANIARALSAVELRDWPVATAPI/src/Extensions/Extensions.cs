using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Attributes;

namespace PELSANIA.RALSAVEL.RD.WPVAT.API.Extensions
{
  public static class ExtensionMethods
  {
    public static string NullIfEmpty(this string value) => string.IsNullOrEmpty(value) ? null : value;

    /// <summary>
    /// Wartość wyliczenia o podanej nazwie z REST (RestEnumName); null gdy żadna nie pasuje.
    /// </summary>
    public static TEnum? RestEnumTo<TEnum>(this string value) where TEnum : struct, Enum =>
      EnumTo<TEnum>(value, f => f.GetCustomAttribute<RestEnumNameAttribute>()?.Name);

    /// <summary>
    /// Wartość wyliczenia o podanej nazwie z XML (XmlEnum); null gdy żadna nie pasuje.
    /// </summary>
    public static TEnum? XmlEnumTo<TEnum>(this string value) where TEnum : struct, Enum =>
      EnumTo<TEnum>(value, f => f.GetCustomAttribute<XmlEnumAttribute>()?.Name ?? f.Name);

    private static TEnum? EnumTo<TEnum>(string value, Func<FieldInfo, string> name) where TEnum : struct, Enum
    {
      var field = typeof(TEnum).GetFields(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(f => value != null && name(f) == value);
      return field == null ? (TEnum?)null : (TEnum)field.GetValue(null);
    }

    /// <summary>
    /// Wartości składowych (kolekcja: jej elementy) do podglądu.
    /// </summary>
    public static string MembersValues(this object obj) =>
      obj is IEnumerable items
        ? "[" + string.Join(";", items.Cast<object>()) + "]"
        : string.Join(",", obj.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0).Select(p => $"{p.Name}:{p.GetValue(obj)}"));
  }

  /// <summary>
  /// Losowe dane testowe (FillRandom); długości podawane jako (maksimum, minimum).
  /// </summary>
  public static class Rnd
  {
    private static readonly Random random = new Random();
    private const string Litery = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyzĄĆĘŁŃÓŚŹŻąćęłńóśźż";
    private const string Cyfry = "0123456789";

    public static int Integer(int minimum, int maximum) { lock (random) return random.Next(minimum, maximum + 1); }
    public static bool Bool() => Integer(0, 1) == 1;
    public static string TextAlpha(int maximum, int minimum) => Text(Litery, maximum, minimum);
    public static string TextDigit(int maximum, int minimum) => Text(Cyfry, maximum, minimum);
    public static string TextAlphaDigit(int maximum, int minimum) => Text(Litery + Cyfry, maximum, minimum);
    private static string Text(string znaki, int maximum, int minimum) =>
      new string(Enumerable.Range(0, Integer(minimum, maximum)).Select(i => znaki[Integer(0, znaki.Length - 1)]).ToArray());
    public static DateTime Date() => Date(new DateTime(2000, 1, 1), DateTime.Today);
    public static DateTime Date(DateTime minimum, DateTime maximum) =>
      minimum.Date.AddDays(Integer(0, (int)(maximum.Date - minimum.Date).TotalDays));
    /// <summary>
    /// Losowa wartość wyliczenia; z nullem gdy withNull.
    /// </summary>
    public static T? Enum<T>(bool withNull) where T : struct, System.Enum
    {
      var values = System.Enum.GetValues(typeof(T)).Cast<T>().ToArray();
      var i = Integer(0, values.Length - (withNull ? 0 : 1));
      return i < values.Length ? values[i] : (T?)null;
    }
  }
}
