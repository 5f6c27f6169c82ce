#!/usr/bin/env bash
# The login window checks the installed .NET Framework release in the registry
# (HKLM\SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full, "Release"). Under Mono the machine's
# registry is a file store (/etc/mono/registry); this writes there the release of the framework
# Mono provides, 4.8 (528040), unless a release is already recorded. Writing needs root.
csharp -e 'const string ndp = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full";
  using (var k = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(ndp)) if (k != null && k.GetValue("Release") != null) return;
  try { using (var k = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(ndp)) k.SetValue("Release", 528040); }
  catch (Exception e) { Console.Error.WriteLine("The .NET Framework release could not be written to the registry: " + e.Message); }'
