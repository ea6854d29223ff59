using PELSANIA.RALSAVEL.RD.Base;

// Skin that PELSANIA.RALSAVEL.Classes.SkinManager applies to the WAPRO Update forms.
[assembly: AssemblySkinName("RALSAVEL-Skin")]
