/*
 * Defines a document's buffer states as one-letter codes. Each code has an icon name, its letter
 * as the display name and a Polish description. Several states share an icon: N, O and A all use
 * Tag_odrzucony.
 */
using PELSANIA.RALSAVEL.Common.Base.Attributes;
using PELSANIA.RALSAVEL.Ikony;
using System.ComponentModel.DataAnnotations;

namespace PELSANIA.RALSAVEL.Fakturka.Model.BUF.Enumerators
{
    /// <summary>
    /// The enum is backed by int, and each value equals the character code of its letter. For
    /// example, K is 75 because (int)'K' is 75, and Z is 90. A status held as a single letter
    /// therefore maps to a member by casting its code. Declaration order does not follow numeric
    /// order.
    /// </summary>
    public enum StatusBufDokumentu
    {                
        [ImageNameEx(typeof(s16), "Tag_dekretacja")]
        [Display(Name = "K", Description = "Przeniesiony do rejestru")]
        K = 75,
        [ImageNameEx(typeof(s16), "Tag_Downloaded")]
        [Display(Name = "B", Description = "W buforze")]
        B = 66,
        [ImageNameEx(typeof(s16), "Tag_zatwierdzony_do_przeniesienia_do_ksiag")]
        [Display(Name = "Z", Description = "Zweryfikowany")]
        Z = 90,

        [ImageNameEx(typeof(s16), "Tag_odrzucony")]
        [Display(Name = "N", Description = "Niezweryfikowany")]
        N = 78,
        [ImageNameEx(typeof(s16), "Tag_przeniesiony_do_ksiag")]
        [Display(Name = "P", Description = "Potwierdzony")]
        P = 80,
        [ImageNameEx(typeof(s16), "Tag_odrzucony")]
        [Display(Name = "O", Description = "Odrzucony")]
        O = 79,
        [ImageNameEx(typeof(s16), "Tag_odrzucony")]
        [Display(Name = "A", Description = "Anulowany")]
        A = 65,
        [ImageNameEx(typeof(s16), "Tag_przeniesiony_do_ksiag")]
        [Display(Name = "W", Description = "Wysłany")]
        W = 87,
        [ImageNameEx(typeof(s16), "Tag_Downloaded")]
        [Display(Name = "S", Description = "Do podpisania")]
        S = 83,
        [ImageNameEx(typeof(s16), "Tag_Downloaded")]
        [Display(Name = "T", Description = "W trakcie wysyłania")]
        T = 84,
    }
}
