using System.Reflection;

[assembly: AssemblyTitle("dorneDex.OpenFileDialog")]
[assembly: AssemblyVersion("1.0.3732.1685")]
