/*
 * Parses the command line into a SlicerArguments, builds a Slicer with one or more output slices,
 * then runs it and polls it until its progress reaches 1. Leading tokens are read as flags until
 * the first unrecognized one, which is taken as the input video path. The tokens after that
 * describe the outputs, and each output name passes through OverwriteOutput before its Slice is
 * added. While the slicer runs, progress and remaining time are printed every five seconds. The
 * slicer is suspended at the fifth poll and started again at the fifteenth.
 */
using System;
using System.Drawing;
using System.Runtime;
using System.Threading;
using System.Runtime.InteropServices;
using System.IO;
using System.Globalization;


namespace SeldeZo.Slicer
{

/// <summary>
/// App that uses SlicerLibrary.
/// </summary>
class TestProgram
{
	[STAThread]
	static void Main(string[] args)
	{
        // Defaults are set before parsing so that any flag given later overrides them.
        SlicerArguments options=new SlicerArguments();
        options.VideoStartFrame=0;
        options.VideoFrameRate=30;
        options.SingleImage=false;
        options.GeneratePreview=false;
	    // mpeg encoder defaults
		options.MpegM=4; // GOP-length
		options.MpegN=12;// distance of P-Frames
		options.Encryption=true;
    
		int argc=0;
        // Numbers are parsed with en-US rules, so "2.2" reads as two point two whatever the
        // machine's locale is.
        CultureInfo ci = new CultureInfo("en-US");
        
        // Gamma is stored as destgamma/srcgamma and recomputed whenever either flag appears, so
        // the two flags can come in any order; /srcgamma 2.2 /destgamma 1.8 gives about 0.818.
        double srcgamma=1;
        double destgamma=1;
        
		// A flag that takes a value advances argc twice: once past the flag and once past its
		// value.
		while (argc < args.GetLength(0)) {
		    if (args[argc] == "/v") {
			argc++;
			options.FlipVertical = true;		 
		    } else if (args[argc] == "/u") {
			argc++;
			options.Encryption = false;		 
		    } else if (args[argc] == "/l") {
			argc++;
			options.SingleImage = true;		 
		    } else if (args[argc] == "/p") {
			argc++;
			options.GeneratePreview = true;		 
		    } else if (args[argc] == "/h") {
			argc++;
			options.FlipHorizontal = true;		 
		    } else if (args[argc] == "/t") {
			options.GenerateThumb = true;
			argc++;
			options.ThumbFrame = Convert.ToInt32(args[argc],ci);;		 
			argc++;
		    } else if (args[argc] == "/srcgamma") {
			argc++;
            srcgamma=Convert.ToDouble(args[argc],ci);;		 
            options.Gamma=destgamma/srcgamma;
		    argc++;
		    } else if (args[argc] == "/destgamma") {
			argc++;
            destgamma=Convert.ToDouble(args[argc],ci);;		 
            options.Gamma=destgamma/srcgamma;
		    argc++;
		} else if (args[argc] == "/m") {
			argc++;
			options.MpegM = Convert.ToInt32(args[argc],ci);;
			argc++;
		} else if (args[argc] == "/n") {
			argc++;
			options.MpegN = Convert.ToInt32(args[argc],ci);;
			argc++;
		} else if (args[argc] == "/y") {
			argc++;
			options.YOffset = Convert.ToInt32(args[argc],ci);;
			argc++;
		} else if (args[argc] == "/s") {
			argc++;
			options.VideoStartFrame = Convert.ToInt32(args[argc],ci);;
			argc++;
        } else if (args[argc] == "/f") {
			argc++;
			options.VideoFrameCount = Convert.ToInt32(args[argc],ci);;
			argc++;
		} else if (args[argc] == "/b") {
			argc++;
			options.VideoBitRate = Convert.ToInt32(args[argc],ci);;
			argc++;
		} else if (args[argc] == "/r") {
			argc++;
			options.VideoFrameRate = Convert.ToDouble(args[argc],ci);;
			argc++;
            } else if (args[argc] == "/?") {
		        PrintUsage();
		        return;
        } else {
		        // The first token that is not a flag ends option parsing and is used as the input
		        // path.
		        break;
            }
		}
        

		// At least the input path plus an output, width and height must remain.
		if ((args.GetLength(0) - argc) < 3) {
		    PrintUsage();
		    return;
        }
        options.VideoSourcePath = args[argc];
        argc++;

		Slicer slicer=new Slicer(options);

		// Exactly three remaining tokens mean a single output given as name, width and height,
		// with an empty source rectangle.
		if ((args.GetLength(0) - argc) == 3) {
		    slicer.AddSlice(new Slice(new Size(
			            Convert.ToInt32(args[argc+1],ci),
			            Convert.ToInt32(args[argc+2],ci)),
			        new Rectangle(0,0,0,0),
			        OverwriteOutput(args[argc+0])));
		    argc += 3;
		} else {
		    // Otherwise the tokens are read in groups of seven: name, width, height, left, top,
		    // right, bottom. The right and bottom edges are turned into a size, so left 10 and
		    // right 330 give a width of 320.
		    while ((args.GetLength(0) - argc) >= 7) {
			    slicer.AddSlice(new Slice(new Size(Convert.ToInt32(args[argc+1]),
				        Convert.ToInt32(args[argc+2])),
			            new Rectangle(Convert.ToInt32(args[argc+3]),
				        Convert.ToInt32(args[argc+4]),
				        Convert.ToInt32(args[argc+5])-Convert.ToInt32(args[argc+3]),
				        Convert.ToInt32(args[argc+6])-Convert.ToInt32(args[argc+4])),
				    OverwriteOutput(args[argc+0])));
			    argc += 7;
		    }
		}

		// Tokens that do not fill a whole group of seven make the command line invalid.
		if ((args.GetLength(0) - argc) != 0) {
		    PrintUsage();
		    return;
		}

        Console.WriteLine("options\n\tstartFrame:\t{0}\n\tframeCount:\t{1}\n\tbitrate\t\t{2}\n\tloop:\t\t{3}\n\tgamma\t\t{4}\n\ty-offset:\t{5}\n\tMpegM:\t\t{6}\n\tMpegN:\t\t{7}\n",
                options.VideoStartFrame,
                options.VideoFrameCount,
                options.VideoBitRate,
                (options.SingleImage?"true":"false"),
                options.Gamma,
                options.YOffset,
		options.MpegM,
		options.MpegN
                );

		slicer.Start();
		int num=0;
		while (slicer.GetProgress() < 1.0) {
		    // Write Progress Info to Console
		    double remainingTime=slicer.GetRemainingTime();
		    // Only remaining times from 0 up to 10,000,000 seconds are printed. For example, 3725
		    // seconds splits into 1 hour, 2 minutes and 5 seconds, and since hours is nonzero the
		    // line shows hours and minutes.
		    if ((remainingTime>=0)&&(remainingTime< 10000000)) {
				int time = Convert.ToInt32(remainingTime);
				int hours = time / 3600;
				int minutes = (time % 3600) / 60;
				int seconds = time % 60;

				if (hours==0)
				    Console.WriteLine("Progress: {0,2} % RemainingTime: {1} minutes {2} seconds.",
						      slicer.GetProgress()*100, minutes, seconds);
				else
				    Console.WriteLine("Progress: {0,2} % RemainingTime: {1} hours {2} minutes.",
						      slicer.GetProgress()*100, hours, minutes);
			}
		    Thread.Sleep(TimeSpan.FromSeconds(5));
		    // num counts the polls, so the suspend and restart happen after about 25 and 75
		    // seconds.
		    num++;
		    if (num==5)
			    slicer.Suspend();
		    if (num==15)
			    slicer.Start();
		}
    }

    
	/// <summary>
	/// When the file already exists, "_N" is put before the last extension, with N counting up from
	/// 2 until a name is free; "out.mpg" becomes "out_2.mpg", then "out_3.mpg".
	/// </summary>
	private static String OverwriteOutput(string filename)
	{
		FileInfo finfo = new FileInfo(filename);
		if (finfo.Exists) {
			string newfilename=filename;
			string[] splits=newfilename.Split('.');
			int newnumber=2;
			do {
				newfilename="";
				// All parts except the last are joined again with dots, so "a.b.mpg" becomes
				// "a.b_2.mpg".
				for (int i = 0; i < splits.GetLength(0) - 1; i++) {
					if (i > 0)
						newfilename += ".";
					newfilename += splits[i];
				}
				newfilename += "_"+newnumber+"." + splits[splits.GetLength(0)-1];
				finfo = new FileInfo(newfilename);
				newnumber++;
			} while (finfo.Exists);
			Console.WriteLine("The output file '"+filename+"' is all ready exist. Output file will be renamed to '"+newfilename+"'.");
			return newfilename;
		} else {
			return filename;
		}
	}

    private static void PrintUsage()
    {
		String programname="programname";
	Console.WriteLine("usage: {0} [/s startFrame [/f frameCount] [/b bitrate] [/l] [/v] [/h] "
		       + "[/srcgamma source gamma] [/destgamma destination gamma] "
		       + "[/y offset] "
		       + "[/s ] "
		       + "[/m GOP-Length] "
		       + "[/n I-P-frames-distance] "
		       + "inputfile outputfile width height "
		       + "left top right bottom "
		       + "[outputfile2 width2 height2 left2 top2 right2 bottom2] "
		       , programname);
		System.Threading.Thread.Sleep(2);
    }

}

}
