/*
 * Measures recorded data in two ways: getNumFlightpathMilliseconds scans a text file line by line
 * for key times and returns the span they cover, while getNumSequenceFrames walks a binary file
 * message by message and counts the messages. Each public method opens, reads and closes its own
 * file, so no state is kept between calls.
 */
namespace WelveRel.SelraZo.Gui
{
  using System;
  using System.Runtime.InteropServices;
  using System.Collections;
  using System.IO;
  /// <summary>
  /// Summary description for sgLengthReader.
  /// </summary>
  internal class sgLengthReader
  {

    public sgLengthReader()
    { 

    }



    public int getNumFlightpathMilliseconds(string filename)
    {

      int StartTime = 0,
        EndTime = 0,
        highestKeyTime = 0,
        lowestKeyTime = int.MaxValue;

      bool useStart = false,
           useEnd = false,
           fillCountTime = false;

      ArrayList Lines = ReadAllLines(filename);
      string line = null;
      for (int i = 0; i< Lines.Count; i++)
      {
        line = (string) Lines[i];
        // Section markers switch collection on and a timekeys line switches it off. A marker line
        // is itself then checked for keys, and a line holding both a marker and timekeys counts as
        // a marker.
        if (line.IndexOf("camerakeys") != -1 
          || line.IndexOf("staticeventkeys") != -1 
          || line.IndexOf("dynamiceventkeys") != -1

          ||line.IndexOf("span") != -1)
        {
          fillCountTime = true; 
        }
        else if ( line.IndexOf("timekeys") != -1)
        {
          fillCountTime = false;
        }

        if (fillCountTime == true)
        {
          if (line.IndexOf("startKey") != -1)
          {
            line = line.Replace("startKey", "");
            
            // Once the tag is removed, the rest of the line must be a bare integer, optionally
            // padded with whitespace; anything else throws a FormatException out of the method.
            StartTime = Convert.ToInt32(line);
            
            useStart = true;
          }
          else
          if (line.IndexOf("endKey") != -1)
          {
            line = line.Replace("endKey", "");

            EndTime = Convert.ToInt32(line);

            useEnd = true;
          }
          else
          if (line.IndexOf("keytime") != -1)
          {
            line = line.Replace("keytime", "");

            int curTime = Convert.ToInt32(line);

            if (curTime > highestKeyTime)
              highestKeyTime = curTime;
            if (curTime < lowestKeyTime)
              lowestKeyTime = curTime;
          }
        }
      }

      // An explicit startKey or endKey wins over the extreme key times. With neither keys nor
      // startKey, the start time is 0.
      if (useStart == false)
        StartTime = (lowestKeyTime == int.MaxValue) ? 0 : lowestKeyTime;

      if (useEnd == false)
        EndTime = highestKeyTime;

      // Example: keytimes 200, 900 and 1500 with no explicit keys give 1500 - 200 = 1300; adding
      // startKey 100 gives 1400, and a file with no keys at all gives 0.
      return EndTime - StartTime;
    }

    public int getNumSequenceFrames(string filename)
    {
      // The file is opened for reading only and shared, so a read-only or already opened file
      // can be counted.
      FileStream fs = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
      int counter = 0;
      // Counting stops at the first message that cannot be fully read or whose length header is
      // zero.
      while (iterateSequenceMessage(fs))
      {
        counter++;
      }
      fs.Close();

      return counter;
    }

    //
    // iterates through a sgsequence - filestream
    //
    private bool iterateSequenceMessage(FileStream fs)
    {

      byte[] fourBytes = new byte[Marshal.SizeOf(typeof(System.UInt32))];

      // end of stream reached
      if (fs.Read(fourBytes, 0, Marshal.SizeOf(typeof(System.UInt32))) < fourBytes.Length) // Timestamp
        return false;
      // The buffer is pinned so its address stays fixed while PtrToStructure reads it as a UInt32
      // in the machine's byte order, and the handle is freed at once.
      GCHandle handle = GCHandle.Alloc(fourBytes, GCHandleType.Pinned);
      UInt32 timestamp = (UInt32)Marshal.PtrToStructure(
        handle.AddrOfPinnedObject(), typeof(UInt32));
      handle.Free();

      // no data in this message
      if (timestamp == 0)
        return false;

      // jump to integrity field
      fs.Seek((long)timestamp, SeekOrigin.Current);


      // read integrity field
      fs.Read(fourBytes, 0, Marshal.SizeOf(typeof(System.UInt32))); // TAG_CHECKSUM or TAG_NONE
      handle = GCHandle.Alloc(fourBytes, GCHandleType.Pinned);
      UInt32 verificationTag = (UInt32)Marshal.PtrToStructure(
        handle.AddrOfPinnedObject(), typeof(UInt32));
      handle.Free();

      // A nonzero tag value is taken as the byte count of a trailing block, which is skipped so
      // the stream stands at the next message.
      if (verificationTag > 0)
        fs.Seek((long)verificationTag, SeekOrigin.Current);

      return true;

    }

    /// <summary>
    /// Reads until Peek reports no more characters, so every line of the file is added to the list
    /// without its line terminator.
    /// </summary>
    private ArrayList ReadAllLines(String fileToRead)
    {
      ArrayList linelist = new ArrayList();
      TextReader reader = new StreamReader(fileToRead);
      while (reader.Peek() >= 0)
      {
        linelist.Add(reader.ReadLine());
      }
      reader.Close();
      return linelist;
    }

  }

}
