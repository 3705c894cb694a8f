using System;
using System.IO;
using System.Threading;

// The serial line to the unit. The device is opened as a stream (Mono's SerialPort cannot
// open a pseudo-terminal); a reader thread fills the receive ring buffer.
public static class SerialLink
{
    public static string PortName;
    public static int readIndex;
    public static int writeIndex;

    private const int WaitMilliseconds = 1000;
    private static readonly byte[] ring = new byte[1 << 20];
    private static readonly object gate = new object();
    private static FileStream output;

    private static bool Open()
    {
        lock (gate)
        {
            if (output != null)
            {
                return true;
            }
            if (string.IsNullOrEmpty(PortName) || !File.Exists(PortName))
            {
                return false;
            }
            try
            {
                FileStream input = new FileStream(PortName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
                FileStream writer = new FileStream(PortName, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
                output = writer;
                Thread reader = new Thread(() => Receive(input, writer)) { IsBackground = true };
                reader.Start();
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }
    }

    private static void Receive(FileStream input, FileStream writer)
    {
        byte[] chunk = new byte[4096];
        try
        {
            int count;
            while ((count = input.Read(chunk, 0, chunk.Length)) > 0)
            {
                lock (gate)
                {
                    for (int i = 0; i < count; i++)
                    {
                        while ((writeIndex + 1) % ring.Length == readIndex)
                        {
                            Monitor.Wait(gate, 10);
                        }
                        ring[writeIndex] = chunk[i];
                        writeIndex = (writeIndex + 1) % ring.Length;
                    }
                    Monitor.PulseAll(gate);
                }
            }
        }
        catch (IOException)
        {
        }
        lock (gate)
        {
            if (output == writer)
            {
                output = null;
            }
        }
    }

    public static void WritePort(string text)
    {
        FileStream stream = Open() ? output : null;
        if (stream == null)
        {
            return;
        }
        byte[] bytes = new byte[text.Length];
        for (int i = 0; i < text.Length; i++)
        {
            bytes[i] = (byte)text[i];
        }
        try
        {
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }
        catch (IOException)
        {
        }
    }

    // Leaves value as it was and returns false when no byte comes in time.
    public static bool ReadByte(ref byte value)
    {
        if (!Open())
        {
            return false;
        }
        lock (gate)
        {
            DateTime deadline = DateTime.UtcNow.AddMilliseconds(WaitMilliseconds);
            while (readIndex == writeIndex)
            {
                TimeSpan left = deadline - DateTime.UtcNow;
                if (left <= TimeSpan.Zero || !Monitor.Wait(gate, left))
                {
                    return false;
                }
            }
            value = ring[readIndex];
            readIndex = (readIndex + 1) % ring.Length;
            return true;
        }
    }
}
