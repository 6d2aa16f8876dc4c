/*
 * Static helpers that read values from a byte array at a position the caller passes by reference
 * and that each reader advances, plus builders for the byte arrays that are sent. Multi-byte
 * integers use big-endian network order on both sides. Readers take BitConverter's host-order
 * value and swap it with NetworkToHostOrder, and writers swap before GetBytes. A string is a
 * 16-bit big-endian byte count followed by its UTF-8 bytes.
 */
using System.Net;
using System.Text;
using System;

public static class SocketUtils  {


    public static Byte readByte(byte[] arr,ref int readPosition) {
        return arr[readPosition++];
    }

    public static short readShort(byte[] arr, ref int readPosition)
    {
        // On a little-endian machine, bytes 01 02 first read as 0x0201 and are swapped to 0x0102,
        // which is 258.
        short result = BitConverter.ToInt16(arr,readPosition);
        readPosition = readPosition + 2;
        return IPAddress.NetworkToHostOrder(result);
    }

    public static int readInt(byte[] arr, ref int readPosition)
    {
        int result = BitConverter.ToInt32(arr, readPosition);
        readPosition = readPosition + 4;
        return IPAddress.NetworkToHostOrder(result);
    }

    public static long readLong(byte[] arr, ref int readPosition)
    {
        long result = BitConverter.ToInt64(arr, readPosition);
        readPosition = readPosition + 8;
        return IPAddress.NetworkToHostOrder(result);
    }

    public static String readUTF8(byte[] arr, ref int position)
    {
        // The prefix counts bytes, not characters. position moves past both the 2-byte prefix and
        // the body.
        short len = (short)BitConverter.ToInt16(arr, position);
        len = IPAddress.NetworkToHostOrder(len);
        position += 2; // 读取长度
        string r = Encoding.UTF8.GetString(arr, position, len);
        position += len;
        return r;
    }

    public static byte[] getShort(Int16 value)
    {
        return BitConverter.GetBytes(IPAddress.HostToNetworkOrder(value));
    }

    public static byte[] getInt(Int32 value)
    {
        return BitConverter.GetBytes(IPAddress.HostToNetworkOrder(value));
    }

    public static byte[] getLong(Int64 value)
    {
        return BitConverter.GetBytes(IPAddress.HostToNetworkOrder(value));
    }
    public static byte[] getUTF8String(String value)
    {
        byte[] body = Encoding.UTF8.GetBytes(value);
        byte[] bytes = new byte[body.Length + 2];
        // Copies only the 2 prefix bytes to the front. The Int16 cast means the prefix matches
        // readUTF8 only for bodies of up to 32767 bytes.
        Array.Copy(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int16)body.Length)), bytes, 2);
        Array.Copy(body, 0, bytes, 2, body.Length);
        return bytes;
    }

    public static byte[] getANSIString(String value)
    {
        // Writes plain ASCII with no length prefix; characters outside ASCII become '?'.
        return Encoding.ASCII.GetBytes(value);
    }
}
