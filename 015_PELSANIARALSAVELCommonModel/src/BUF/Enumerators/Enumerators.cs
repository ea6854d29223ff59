using System.ComponentModel.DataAnnotations;
using PELSANIA.RALSAVEL.Common.Base.Attributes;

namespace PELSANIA.RALSAVEL.Common.Model.BUF.Enumerators
{
    /// <summary>Outcome of the buffer import (not stored); 016 names the error Blad.</summary>
    public enum StatusDokumentu { Ok, Error, Blad = Error }

    /// <summary>Stored as its number; the column default is 0.</summary>
    public enum WejscieWyjscie { Wejscie = 0 }

    public enum TypDokumentu { [Display(Name = "Faktura"), EnumDbStringValue("FA")] Faktura }

    /// <summary>Stored as a one-character code; the column default is 'z'.</summary>
    public enum KierunekDokumentu
    {
        [Display(Name = "Sprzedaż", Description = "Sprzedaż"), EnumDbStringValue("s")] Sprzedaz,
        [Display(Name = "Zakup", Description = "Zakup"), EnumDbStringValue("z")] Zakup
    }

    /// <summary>Stored in at most 5 characters.</summary>
    public enum SygnaturaDokumentu { }

    /// <summary>Stored in at most 10 characters; the column default '' reads as the default member.</summary>
    public enum ZrodloUtworzenia { [Display(Name = "Importowany"), EnumDbStringValue("IMPORT")] Importowany }

    public enum RodzajArtykulu { }
    public enum Rola { }
    public enum UfdWersja { }
    public enum KodKomunikatu { }
    public enum FormatDanych { KSeF, UFD, Kanoniczny, Oryginalny }
    public enum Rozszerzenie { [Display(Name = "xml")] xml, [Display(Name = "pdf")] pdf }
    public enum ObrazGraficzny { Nie }
    public enum Cyfrowy { Tak }
}
