/*
 * Sends user messages either to the console or to Windows Forms message boxes, depending on a
 * static console-mode flag. Only InitializeConsole sets that flag, so it must run before any
 * output that should go to the console. In that call the nested ComConsole opens three named
 * pipes, whose names are built from this process's ID, and makes them Console.Out, Console.Error
 * and Console.In. The process-wide Console methods then read and write through those pipes.
 * UninitializeConsole flushes both writers when CLI mode ends. CLIHelp only builds the usage text;
 * it does not parse arguments.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace FENSAREX.SharePoint.WinApp.SPEM.Remover {
    /// <summary>
    /// Incapsulates methods intended for displaying information in GUI and CLI modes.
    /// </summary>
    class OutputHelper {
        #region Fields
        /// <summary>
        /// Starts false, so output goes to message boxes. InitializeConsole sets it to true, and no
        /// code here sets it back.
        /// </summary>
        private static Boolean consoleMode = false;
        /// <summary>
        /// Line terminator appended after console messages and between help lines.
        /// </summary>
        private static String cr = Environment.NewLine;
        #endregion

        #region Properties
        /// <summary>
        /// Read-only from outside; only InitializeConsole changes it.
        /// </summary>
        public static Boolean ConsoleMode {
            get {
                return consoleMode;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The pipe writers do not flush on their own, so both are flushed after each line to push
        /// the text out at once.
        /// </summary>
        private static void WriteToConsole( String text ) {
            Console.WriteLine( text );
            Console.Out.Flush();
            Console.Error.Flush();
        }

        /// <summary>
        /// Reads from whatever Console.In currently is, which is the "cin" pipe after a successful
        /// InitializeConsole. Returns null at end of input.
        /// </summary>
        public static String ReadLineFromConsole() {
            return Console.ReadLine();
        }

        /// <summary>
        /// Initializes CLI console. Is called only once on CLI mode startup.
        /// </summary>
        /// <returns>True if console was successfully initialized, otherwise - false.</returns>
        public static Boolean InitializeConsole() {
            // Set before the pipes are opened, so it is true even when InitializeConsoleMode
            // returns false. Later messages then go to whatever Console writers are current.
            consoleMode = true;
            return ComConsole.InitializeConsoleMode();
        }

        /// <summary>
        /// Freeze CLI console state. Is called only once on CLI mode exit.
        /// </summary>
        public static void UninitializeConsole() {
            // Only flushes the writers. The pipe handles are not closed here.
            ComConsole.UninitializeConsoleMode();
        }

        /// <summary>
        /// Shows error message in exception.
        /// </summary>
        /// <param name="exception">Exception</param>
        public static void ShowException( Exception exception ) {
            // Only the exception's Message is shown, without stack trace or inner exception. In
            // console mode the text gets the "Error: " prefix, and cr plus WriteLine's own newline
            // leaves a blank line after it.
            if ( consoleMode ) {
                WriteToConsole( "Error: " + exception.Message + cr );
            } else {
                // GUI mode uses the assembly name as the caption and a warning icon.
                MessageBox.Show( exception.Message, GetPackageName(), MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }
        }

        /// <summary>
        /// Shows information message.
        /// </summary>
        /// <param name="message">Message to display.</param>
        public static void ShowInfo( String message ) {
            if ( consoleMode ) {
                WriteToConsole( message + cr );
            } else {
                MessageBox.Show( message, GetPackageName(), MessageBoxButtons.OK, MessageBoxIcon.Information );
            }
        }

        /// <summary>
        /// Returns the assembly's simple name, without version or culture.
        /// </summary>
        public static String GetPackageName() {
            return Assembly.GetExecutingAssembly().GetName().Name;
        }

        /// <summary>
        /// Gets CLI application description.
        /// </summary>
        public static String CLIHelp() {
            // Builds the text with a leading blank line and a blank line after each section. Each
            // option's short form is followed by its long form in brackets.
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.Append( cr );
            stringBuilder.Append( "Help options:" );
            stringBuilder.Append( cr );
            stringBuilder.Append( cr );
            stringBuilder.Append( "/? [ /help ]             : print help message" );
            stringBuilder.Append( cr );
            stringBuilder.Append( cr );

            stringBuilder.Append( "Connection options:" );
            stringBuilder.Append( cr );
            stringBuilder.Append( cr );
            stringBuilder.Append( "/s:<arg> [ /server ]     : server name (\"(local)\" if omitted)" );
            stringBuilder.Append( cr );
            stringBuilder.Append( "/d:<arg> [ /database ]   : database name" );
            stringBuilder.Append( cr );
            stringBuilder.Append( "/u:<arg> [ /user ]       : login (used with /password option)" );
            stringBuilder.Append( cr );
            stringBuilder.Append( "/p:<arg> [ /password ]   : password (used with /user option)" );
            stringBuilder.Append( cr );
            stringBuilder.Append( cr );

            stringBuilder.Append( "Other options:" );
            stringBuilder.Append( cr );
            stringBuilder.Append( cr );
            stringBuilder.Append( "/c [ /createdatabase ]   : create database (use existing database if omitted)" );
            stringBuilder.Append( cr );
            // The three values listed here match the ErrorHandling member names.
            stringBuilder.Append( "/e [ /error_handling ]   : error handling (script canceled if omitted)" );
            stringBuilder.Append( cr );
            stringBuilder.Append( "                           abort - abort script" );
            stringBuilder.Append( cr );
            stringBuilder.Append( "                           ignore - ignore errors" );
            stringBuilder.Append( cr );
            stringBuilder.Append( "                           ask - ask for confirmation" );
            stringBuilder.Append( cr );
            stringBuilder.Append( "                           Arguments cannot be combined." );
            stringBuilder.Append( cr );
            stringBuilder.Append( cr );

            return stringBuilder.ToString();
        }
        #endregion

        // This class allows console mode in Windows Forms application,
        // so we can use System.Console methods.
        class ComConsole {
            // Access constants.
            internal const UInt32 GENERIC_READ = 0x80000000;
            /// <summary>
            /// Only GENERIC_READ and GENERIC_WRITE are passed by OpenPipe.
            /// </summary>
            internal const UInt32 GENERIC_WRITE = 0x40000000;
            internal const UInt32 GENERIC_EXECUTE = 0x20000000;
            internal const UInt32 GENERIC_ALL = 0x10000000;

            // Sharing constants.
            internal const UInt32 FILE_SHARE_READ = 0x00000001;
            internal const UInt32 FILE_SHARE_WRITE = 0x00000002;
            internal const UInt32 FILE_SHARE_DELETE = 0x00000004;
            internal const UInt32 FILE_SHARE_VALID_FLAGS = 0x00000007;

            // Creation constants.
            internal const UInt32 CREATE_NEW = 1;
            /// <summary>
            /// Win32 CreateFile creation-disposition values.
            /// </summary>
            internal const UInt32 CREATE_ALWAYS = 2;
            internal const UInt32 OPEN_EXISTING = 3;
            internal const UInt32 OPEN_ALWAYS = 4;
            internal const UInt32 TRUNCATE_EXISTING = 5;

            // File attributes.
            internal const UInt32 FILE_ATTRIBUTE_READONLY = 0x00000001;
            internal const UInt32 FILE_ATTRIBUTE_HIDDEN = 0x00000002;
            internal const UInt32 FILE_ATTRIBUTE_SYSTEM = 0x00000004;
            internal const UInt32 FILE_ATTRIBUTE_DIRECTORY = 0x00000010;
            internal const UInt32 FILE_ATTRIBUTE_ARCHIVE = 0x00000020;
            internal const UInt32 FILE_ATTRIBUTE_DEVICE = 0x00000040;
            internal const UInt32 FILE_ATTRIBUTE_NORMAL = 0x00000080;
            internal const UInt32 FILE_ATTRIBUTE_TEMPORARY = 0x00000100;
            internal const UInt32 FILE_ATTRIBUTE_SPARSE_FILE = 0x00000200;
            internal const UInt32 FILE_ATTRIBUTE_REPARSE_POINT = 0x00000400;
            internal const UInt32 FILE_ATTRIBUTE_COMPRESSED = 0x00000800;
            internal const UInt32 FILE_ATTRIBUTE_OFFLINE = 0x00001000;
            internal const UInt32 FILE_ATTRIBUTE_NOT_CONTENT_INDEXED = 0x00002000;
            internal const UInt32 FILE_ATTRIBUTE_ENCRYPTED = 0x00004000;

            // CreateFile by name.
            [DllImport( "kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true )]
            internal static extern IntPtr CreateFile( String lpFileName,
                                                        UInt32 dwDesiredAccess,
                                                        UInt32 dwShareMode,
                                                        SECURITY_ATTRIBUTES attr,
                                                        UInt32 dwCreationDisposition,
                                                        UInt32 dwFlagsAndAttributes,
                                                        IntPtr hTemplateFile );

            /// <summary>
            /// Sequential layout keeps nLength, lpSecurityDescriptor and bInheritHandle in the
            /// order Win32 reads them. As a class, it is passed to CreateFile as a pointer.
            /// </summary>
            [StructLayout( LayoutKind.Sequential )]
            internal class SECURITY_ATTRIBUTES {
                /// <summary>
                /// Must hold the marshaled size of the structure; OpenPipe fills it in before the
                /// call.
                /// </summary>
                public Int32 nLength;
                /// <summary>
                /// Zero means no explicit security descriptor, so the default security applies.
                /// </summary>
                public IntPtr lpSecurityDescriptor = IntPtr.Zero;
                public Boolean bInheritHandle;

                public SECURITY_ATTRIBUTES() {

                }
            }

            /// <summary>
            /// Builds a local pipe path from the current process ID and a suffix. For example,
            /// process 4242 with "cout" gives \\.\pipe\4242cout. The handle is opened as
            /// inheritable. When CreateFile fails, the returned handle reports IsInvalid, and
            /// callers check that.
            /// </summary>
            internal static Microsoft.Win32.SafeHandles.SafeFileHandle OpenPipe( String pipeExtension, UInt32 desiredAccess ) {
                Int32 currentProcessId = System.Diagnostics.Process.GetCurrentProcess().Id;
                String ConreteConsolePipeName = String.Format( "\\\\.\\pipe\\{0}{1}", currentProcessId, pipeExtension);

                SECURITY_ATTRIBUTES pipeSA = new SECURITY_ATTRIBUTES();
                // Marshal.SizeOf measures the unmanaged layout that CreateFile receives.
                pipeSA.nLength = Marshal.SizeOf( pipeSA );
                pipeSA.bInheritHandle = true;

                IntPtr hPipe = CreateFile( 
                                ConreteConsolePipeName, 
                                desiredAccess, 
                                OPEN_EXISTING, 
                                pipeSA, 
                                OPEN_ALWAYS, 
                                FILE_ATTRIBUTE_NORMAL, 
                                IntPtr.Zero );

                // The SafeFileHandle owns the raw handle and closes it when disposed or finalized.
                return new Microsoft.Win32.SafeHandles.SafeFileHandle( hPipe, true );
            }

            public static void UninitializeConsoleMode() {
                Console.Out.Flush();
                Console.Error.Flush();
            }

            /// <summary>
            /// Opens the pipes in the order cout, cerr, cin and returns false at the first one that
            /// fails. Console is left unchanged in that case, so it redirects only when all three
            /// pipes opened.
            /// </summary>
            public static Boolean InitializeConsoleMode() {
                Microsoft.Win32.SafeHandles.SafeFileHandle coutHandle =
                    OpenPipe( "cout", GENERIC_WRITE );
                if ( coutHandle.IsInvalid )
                    return false;

                Microsoft.Win32.SafeHandles.SafeFileHandle cerrHandle =
                    OpenPipe( "cerr", GENERIC_WRITE );
                if ( cerrHandle.IsInvalid )
                    return false;

                Microsoft.Win32.SafeHandles.SafeFileHandle cinHandle =
                    OpenPipe( "cin", GENERIC_READ );
                if ( cinHandle.IsInvalid )
                    return false;

                // A buffer size of 1 with synchronous I/O makes writes go almost straight to the
                // pipe.
                FileStream fsOutput = new FileStream( coutHandle, FileAccess.Write, 1, false );
                FileStream fsError = new FileStream( cerrHandle, FileAccess.Write, 1, false );
                FileStream fsInput = new FileStream( cinHandle, FileAccess.Read );

                // The writers use Encoding.Default, which is the system code page on the .NET
                // Framework, and have no AutoFlush. This is why WriteToConsole flushes them by
                // hand.
                TextWriter m_tw = new StreamWriter( fsOutput, Encoding.Default, 1 );
                TextWriter m_error = new StreamWriter( fsError, Encoding.Default, 1 );
                TextReader m_tr = new StreamReader( fsInput );

                // Redirection applies to the whole process. From here on, every Console.Write and
                // Console.ReadLine uses the pipes.
                Console.SetOut( m_tw );
                Console.SetError( m_error );
                Console.SetIn( m_tr );

                return true;
            }
        }
    }
}
