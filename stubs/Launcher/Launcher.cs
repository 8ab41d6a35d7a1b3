// Stand-in for the main application that starts the editor: it holds the shared-memory block
// "ANIMATEDBANNERMAKERDLG" (backed by the file of that name in the temp folder, as SharedMem
// reads it), starts the editor with the argument string it is given, waits for it and then
// releases the block.
// Use: mono Launcher.exe <path to WELTEZA.exe> "L=english;T=...;V=...;O=...;A=1;"
using System;
using System.Diagnostics;
using System.IO;
using System.IO.MemoryMappedFiles;

static class Launcher
{
    static int Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("usage: Launcher.exe <editor.exe> [argument]");
            return 2;
        }
        string sBlock = Path.Combine(Path.GetTempPath(), "ANIMATEDBANNERMAKERDLG");
        using (FileStream fs = new FileStream(sBlock, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete))
        {
            fs.SetLength(4096);
            using (MemoryMappedFile block = MemoryMappedFile.CreateFromFile(fs, null, 4096, MemoryMappedFileAccess.ReadWrite, HandleInheritability.None, true))
            {
                Process editor = new Process();
                editor.StartInfo.UseShellExecute = false;
                // The editor is a .NET program: here it runs on Mono.
                editor.StartInfo.FileName = "mono";
                editor.StartInfo.Arguments = "\"" + args[0] + "\"";
                if (args.Length > 1)
                    editor.StartInfo.Arguments += " \"" + args[1] + "\"";
                editor.Start();
                editor.WaitForExit();
                File.Delete(sBlock);
                return editor.ExitCode;
            }
        }
    }
}
