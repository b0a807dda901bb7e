/*
 * Byte copy used to lay out the records that DataManager saves.
 */
using System;

public static class BufferTool {
    /// <summary>
    /// Copies count bytes from src at srcOffset into dst at dstOffset.
    /// </summary>
    public static void CopyMemory(byte[] dst, int dstOffset, byte[] src, int srcOffset, int count) {
        Buffer.BlockCopy(src, srcOffset, dst, dstOffset, count);
    }
}
