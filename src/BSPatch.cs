/*
 * Declares entry points into the native "bsp" library: reading a patch's output size and applying
 * a patch to managed or unmanaged buffers, in-place encryption and decryption of a byte range, and
 * querying free space for a path.
 */
using System;
using System.Runtime.InteropServices;

public class BSPatch
{

    [DllImport("bsp")]
    public static extern int GetNewFileSize(String patchfile);

    [DllImport("bsp")]
    public static extern int Patch(byte[] oldfile, int oldsz, byte[] newfile, int newsz, String patchfile);

    [DllImport("bsp")]
    public static extern int PatchUnmanaged(IntPtr oldfile, int oldsz, IntPtr newfile, int newsz, string patchfile);

    [DllImport("bsp")]
    public static extern void Encrypt(byte[] data, int offset, int count);

    [DllImport("bsp")]
    public static extern void Decrypt(byte[] data, int offset, int count);

    [DllImport("bsp")]
    public static extern long getFreeSize(string path);

}
