using PELSANIA.RALSAVEL.RD.Base;

// The skin SkinManager loads for the forms of this library.
[assembly: AssemblySkinName("RALSAVEL-Skin")]
// RalsavelAdmin takes its release number from the file version of this assembly.
[assembly: System.Reflection.AssemblyFileVersion("1.0.0.0")]
