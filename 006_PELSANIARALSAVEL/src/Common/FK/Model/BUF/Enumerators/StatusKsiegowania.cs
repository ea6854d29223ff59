/*
 * Pairs each posting state of a document with an icon name, given with the s16 type, and a Polish
 * display label. Pobrane, LP and LD all share the Tag_Downloaded icon.
 */
using PELSANIA.RALSAVEL.Common.Base.Attributes;
using PELSANIA.RALSAVEL.Ikony;
using System.ComponentModel.DataAnnotations;

namespace PELSANIA.RALSAVEL.Common.FK.Model.BUF.Enumerators
{
    /// <summary>
    /// The enum is backed by short, and its values are implicit, counting up from 0 in declaration
    /// order. Pobrane is 0, Odrzucone is 5, LP is 6 and LD is 7. Inserting or reordering members
    /// changes the numbers of every member after that point.
    /// </summary>
    public enum StatusKsiegowania : short
    {
        [ImageNameEx(typeof(s16), "Tag_Downloaded")]
        [Display(Name = "Pobrane niezadekretowane")]
        Pobrane,
        [ImageNameEx(typeof(s16), "Tag_dekretacja")]
        [Display(Name = "Zadekretowane")]
        Zadekretowane,
        [ImageNameEx(typeof(s16), "Tag_zatwierdzony_do_przeniesienia_do_ksiag")]
        [Display(Name = "Zatwierdzony do przeniesienia do księgi")]
        ZatwierdzonyDoPrzeniesieniaDoKsiegi,
        [ImageNameEx(typeof(s16), "Tag_przeniesiony_do_ksiag")]
        [Display(Name = "Przeniesione do ksiąg")]
        PrzeniesionyDoKsiegi,
        [ImageNameEx(typeof(s16), "Tag_do_wyjaśnienia")]
        [Display(Name = "Do wyjaśnienia")]
        DoWyjasnienia,
        [ImageNameEx(typeof(s16), "Tag_odrzucony")]
        [Display(Name = "Odrzucone")]
        Odrzucone,
        // LP and LD: the two codes 013's Fakturka tree adds (LP as its own node, LD as the default node).
        [ImageNameEx(typeof(s16), "Tag_Downloaded")]
        [Display(Name = "LP")]
        LP,
        [ImageNameEx(typeof(s16), "Tag_Downloaded")]
        [Display(Name = "LD")]
        LD,
    }
}
