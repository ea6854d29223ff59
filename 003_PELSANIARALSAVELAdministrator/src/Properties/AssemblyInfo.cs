using System.Reflection;

// WaproAdmin takes its release number from the file version of this assembly.
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
