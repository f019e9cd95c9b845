/*
 * Checks for administrator rights and opens a folder to all users, using libc calls when the
 * platform is Unix or macOS and Windows security APIs otherwise, as IsUnix decides.
 */
namespace MELTAZA.ELNOREN.Tools
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Security.AccessControl;
    using System.Security.Principal;

    /// <summary>Checks and grants of the operating system's rights.</summary>
    public static class SecurityFnc
    {
        [DllImport("libc")]
        private static extern uint geteuid();

        [DllImport("libc")]
        private static extern int chmod(string path, uint mode);

        private static bool IsUnix
        {
            get { return Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX; }
        }

        /// <summary>Whether the current user is an administrator (root on Unix).</summary>
        public static bool CurrentUserIsAdmin()
        {
            // geteuid gives the effective user id, which is 0 for root.
            if (IsUnix) return geteuid() == 0;
            return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>Lets every user read, write and enter the folder.</summary>
        public static void SetFolderAllUsersAccess(string folder)
        {
            if (IsUnix)
            {
                // 0x1FF is octal 777: read, write and execute for owner, group and others.
                chmod(folder, 0x1FF); // rwxrwxrwx
                return;
            }
            DirectoryInfo info = new DirectoryInfo(folder);
            DirectorySecurity security = info.GetAccessControl();
            // Grants the built-in Users group full control, inherited by subfolders and files; the
            // rule changes only the in-memory copy until SetAccessControl writes it back.
            security.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null), FileSystemRights.FullControl,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None, AccessControlType.Allow));
            info.SetAccessControl(security);
        }
    }
}
