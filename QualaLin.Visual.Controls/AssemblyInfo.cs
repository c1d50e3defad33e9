using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;

[assembly: GuidAttribute("2183C8EC-DE1F-4748-B6F6-DBF9F1533CCD")]
[assembly: AssemblyVersion("2.0.0.0")]
[assembly: SecurityTransparent]
[assembly: CLSCompliant(false)]
[assembly: SecurityPermission(SecurityAction.RequestMinimum, SkipVerification = true)]
