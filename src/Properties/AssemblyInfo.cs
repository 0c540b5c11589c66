using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("AIM Controller")]
[assembly: AssemblyDescription("Manages an AIM KVM server")]
[assembly: AssemblyCompany("Altaria")]
[assembly: AssemblyProduct("AIM Controller")]
[assembly: AssemblyCopyright("Copyright © Altaria")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
