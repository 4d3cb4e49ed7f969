/*
 * Keeps, for one import, the files that arrived and the files unpacked from them. AddReceivedFile
 * takes a file name relative to the destination folder and unpacks it according to the document
 * type. For a MIME message, the attachments are written to that folder. For a ZIP archive, each
 * entry is extracted into the configured receipt folder under a new name built from the IBAN,
 * title and date found in the entry name. The private Parse helpers and ReplaceText supply the
 * parts of those names, and IsInsideFolder decides whether an entry is written at all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;

using SevenZip;
using Lanvazo.Utils.Rfc.Mime;

using FIBUExport.Configuration;
using FIBUExport.Common;
using FIBUExport.Configuration.ConnectivityFolder;
using Raldatec.Modules.WelmeZo;
using System.Globalization;

namespace FIBUExport.Connectivity
{
	public class EDocuments
	{
		private EDocType type;
		private string folder;
		/// <summary>
		/// Names exactly as passed to AddReceivedFile, relative to folder.
		/// </summary>
		private List<string> receivedFiles;
		/// <summary>
		/// Bare file names without a directory; ZIP entries named here lie in the receipt folder,
		/// not in folder.
		/// </summary>
		private List<string> decodedFiles;
		
		public EDocuments(EDocType sourceType, string destFolder)
		{
			this.type = sourceType;
			this.folder = destFolder;
			this.receivedFiles = new List<string>();
			this.decodedFiles = new List<string>();
		}
		
		public string Folder
		{
			get { return folder; }
		}
		
		public void AddReceivedFile(string sourceFile)
		{
			// The name is recorded before unpacking, so it stays listed even when unpacking
			// throws.
			receivedFiles.Add(sourceFile);
			string fullSourceFile = Path.Combine(folder, sourceFile);
			
			switch (type)
			{
				case EDocType.MIME:
				{
					Lanvazo.Utils.Rfc.Mime.Mime mimeObj = Lanvazo.Utils.Rfc.Mime.Mime.Parse(fullSourceFile);
					// A MIME file replaces the whole decoded list with its attachments, dropping
					// names from earlier calls, while the ZIP case appends.
					decodedFiles = new List<string>(mimeObj.AttachementsToFiles(folder));
					break;
				}
				
				case EDocType.ZIP:
				{
					// The extractor is opened with fullSourceFile, as the MIME case is, since the
					// received file name is relative to the destination folder.
					using (SevenZipExtractor extractor = Common.Util.Get7ZipExtractor(fullSourceFile))
					{
						try
						{
							// Shared by every entry of this archive: each name collision raises
							// it, so later collisions continue from the last number instead of
							// starting again at 2.
							int appendID = 1;
							// Every entry goes to this folder, which is created only when the
							// archive lists at least one entry.
							string receiptPath = FibuSyncConfiguration.Instance.Settings.ReceiptPath;

							if (extractor.ArchiveFileNames.Count > 0)
							{
								if (!Directory.Exists(receiptPath))
								{ Directory.CreateDirectory(receiptPath); }
							}

							foreach (string fileEntryName in extractor.ArchiveFileNames)
							{
								string destFileName = Path.Combine(receiptPath, fileEntryName);
								// The received archive name selects one of three naming schemes;
								// the first two look for fixed markers in that name.
								if (sourceFile.Contains("ELLELIA"))
								{

									string Iban = Regex.Match(fileEntryName, "(CH[0-9]{19})").ToString();
									if (Iban != string.Empty)
									{

										string DateTitlePattern = Regex.Match(fileEntryName, "([0-9]{4}-[0-9]{2}-[0-9]{2}_ZDF_[0-9]{6}_)").ToString();
										string booking = Regex.Match(fileEntryName, "(_[0-9]{13}\\.pdf)").ToString();
										// Assumes the fixed layout "yyyy-MM-dd_ZDF_" (15
										// characters) followed by a six-digit yyMMdd date; shorter
										// names throw here, and the catch below passes the error
										// on to the caller.
										string bookingdate = fileEntryName.Substring(15, 6);
										// The removed prefix holds three underscores. For 5, 6 or
										// 7 underscores in total, the steps below therefore turn
										// every remaining underscore except the last into a space,
										// and that last one begins the booking match. Example: 6
										// underscores leave 3 after the prefix; the branch and the
										// following replacement change two, and the third
										// disappears when the booking part is replaced.
										int patterncounter = fileEntryName.Split('_').Length - 1;
										string filenameTemp = fileEntryName.Replace(DateTitlePattern, "");
										if (patterncounter == 6)
										{
											filenameTemp = ReplaceFirstOccurrance(filenameTemp, "_", " ");
										}
										else if (patterncounter == 7)
										{
											filenameTemp = ReplaceFirstOccurrance(filenameTemp, "_", " ");
											filenameTemp = ReplaceFirstOccurrance(filenameTemp, "_", " ");
										}
										else if (patterncounter == 5)
										{ } //Kein Text vorhanden in diesem Fall

										filenameTemp = "Titel_" + ReplaceFirstOccurrance(filenameTemp, "_", " ");
										DateTime belDat;
										DateTime.TryParseExact(bookingdate, "yyMMdd", null, DateTimeStyles.None, out belDat);
										// The underscore, 13 digits and .pdf become a space plus
										// the booking date as dd.MM.yyyy; .pdf is added back when
										// the path is built.
										filenameTemp = filenameTemp.Replace(booking, " BelDat_" + belDat.ToString("dd.MM.yyyy"));
										destFileName = Path.Combine(receiptPath, filenameTemp.Replace(Iban, "IBAN_" + Iban) + ".pdf");
									}
								}
								else if (sourceFile.Contains("AKB"))
								{
									// Builds "Titel_AKB_<title> IBAN_<iban>_ID<id>_BelDat_<date>",
									// adding each part only when it was found in the entry name.
									StringBuilder fileNameAKB = new StringBuilder();
									string title = ParseTitle(fileEntryName);
									if (title != string.Empty)
									{
										title = ReplaceText(title);
										fileNameAKB.Append("Titel_AKB_" + title);
										fileNameAKB.Append(" ");
									}

									string iban = ParseIban(fileEntryName);
									if (iban != string.Empty)
									{
										fileNameAKB.Append("IBAN_" + iban);
										fileNameAKB.Append("_");
									}

									string clientID = ParseId(fileEntryName);
									if (clientID != string.Empty)
									{
										fileNameAKB.Append("ID" + clientID);
										fileNameAKB.Append("_");
									}

									string belDat = ParseBelDat(fileEntryName);
									if (belDat != string.Empty)
									{
										fileNameAKB.Append("BelDat_" + belDat);
									}

									// Example: with only a title and an IBAN found, "Titel_AKB_T
									// IBAN_X_" ends in an underscore, which is dropped here.
									if (fileNameAKB.Length > 0 && fileNameAKB.ToString().EndsWith("_"))
									{
										//Remove trailing _
										fileNameAKB.Remove(fileNameAKB.Length - 1,1);
									}

									// When no part was found, the entry keeps its own name inside
									// the receipt folder.
									if (fileNameAKB.Length > 0)
									{
										destFileName = Path.Combine(receiptPath, fileNameAKB + ".pdf");
									}
								}
								else
								{
									// Same scheme as the first branch, but hyphens are counted and
									// replaced, the date has eight digits as yyyyMMdd and the
									// booking number has nine; the date is swapped in only when it
									// parses.
									string Iban = Regex.Match(fileEntryName, "(CH[0-9]{19})").ToString();
									if (Iban != string.Empty)
									{

										string DateTitlePattern = Regex.Match(fileEntryName, "([0-9]{4}-[0-9]{2}-[0-9]{2}_ZDF_[0-9]{8}_)").ToString();
										string booking = Regex.Match(fileEntryName, "(_[0-9]{9}\\.pdf)").ToString();
										string bookingdate = fileEntryName.Substring(15, 8);
										int patterncounter = fileEntryName.Split('-').Length - 1;
										string filenameTemp = fileEntryName.Replace(DateTitlePattern, "");
										if (patterncounter == 6)
										{
											filenameTemp = ReplaceFirstOccurrance(filenameTemp, "-", " ");
										}
										else if (patterncounter == 7)
										{
											filenameTemp = ReplaceFirstOccurrance(filenameTemp, "-", " ");
											filenameTemp = ReplaceFirstOccurrance(filenameTemp, "-", " ");
										}
										else if (patterncounter == 5)
										{ } //Kein Text vorhanden in diesem Fall

										filenameTemp = "Titel_" + ReplaceFirstOccurrance(filenameTemp, "-", " ");
										DateTime belDat;
										if (DateTime.TryParseExact(bookingdate, "yyyyMMdd", null, DateTimeStyles.None, out belDat))
										{
											filenameTemp = filenameTemp.Replace(booking, " BelDat_" + belDat.ToString("dd.MM.yyyy"));
										}
										destFileName = Path.Combine(receiptPath, filenameTemp.Replace(Iban, "IBAN_" + Iban) + ".pdf");
									}
									else
									{
										// Without an IBAN, an account number after "00-" (11
										// digits tried before 10) is passed to IbanConverter. The
										// title is the last hyphen-led word group before .pdf with
										// its hyphens removed, and the date is read from the first
										// ten characters as yyyy-MM-dd.
										string accountNumber = Regex.Match(fileEntryName, "(00-[0-9]{11})|(00-[0-9]{10})").ToString().Replace("00-", "");
										IbanConverter converter = new IbanConverter();
										string ibanNumber = converter.GetIban(accountNumber, "08704");

										string fileNameEnding = Regex.Match(fileEntryName, "(-[\\w\\s]+\\.pdf)").ToString();
										string datePart = fileEntryName.Substring(0, 10);
										string partFileName = fileNameEnding.Replace(".pdf", "");
										partFileName = partFileName.Replace("-", "");
										DateTime belDat;
										DateTime.TryParseExact(datePart, "yyyy-MM-dd", null, DateTimeStyles.None, out belDat);
										destFileName = Path.Combine(receiptPath, "Titel_" + partFileName + " IBAN_" + ibanNumber + " BelDat_" + belDat.ToString("dd.MM.yyyy") + ".pdf");
									}
								}
								// An entry whose resolved path leaves the receipt folder, for
								// example through ".." in its name, is skipped and does not appear
								// in the decoded list.
								if (!IsInsideFolder(receiptPath, destFileName))
								{
									continue;
								}
								if (!File.Exists(destFileName))
								{
									FileStream destFile = File.Create(destFileName);
									extractor.ExtractFile(fileEntryName, destFile);
									destFile.Close();
								}
								else if (File.Exists(destFileName))
								{
									// The counter goes after the "Titel_" prefix, or before the
									// extension when there is none, until the name is unused.
									string baseFileName = destFileName;
									// Example: if "Titel_A.pdf" exists, "Titel_2 A.pdf" is tried,
									// then "Titel_3 A.pdf"; the base name stays fixed, so numbers
									// replace each other instead of piling up.
									do
									{
										appendID = appendID + 1;
										destFileName = baseFileName.Contains("Titel_")
											? baseFileName.Replace("Titel_", "Titel_" + appendID.ToString() + " ")
											: Path.Combine(Path.GetDirectoryName(baseFileName), Path.GetFileNameWithoutExtension(baseFileName) + " " + appendID.ToString() + Path.GetExtension(baseFileName));
									}
									while (File.Exists(destFileName));
									FileStream destFile = File.Create(destFileName);
									extractor.ExtractFile(fileEntryName, destFile);
									destFile.Close();
								}
								// Only the file name is stored; the file itself lies in the
								// receipt folder, not in Folder.
								decodedFiles.Add(Path.GetFileName(destFileName));
							}
						}
						catch
						{
							throw;
						}
					}
					break;
				}
			}
		}

		/// <summary>
		/// Resolves both paths to absolute form and compares prefixes, ignoring case. An empty base
		/// means the current directory. The appended separator stops a sibling such as "/r2/x" from
		/// passing for base "/r", and the base folder itself does not pass.
		/// </summary>
		private static bool IsInsideFolder(string baseFolder, string path)
		{
			string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
			if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				basePath += Path.DirectorySeparatorChar;
			}
			string fullPath = Path.GetFullPath(path);
			return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Example: ("a_b_c", "_", " ") gives "a b_c". When Find is absent, Source comes back
		/// unchanged.
		/// </summary>
		public static string ReplaceFirstOccurrance(string Source, string Find, string Replace)
		{
			int Place = Source.IndexOf(Find);
			if (Place == -1)
				return Source;
			return Source.Remove(Place, Find.Length).Insert(Place, Replace);
		}

		private static string ParseIban(string text)
		{
			Match Match = Regex.Match(text, "(CH[0-9]{19})");
			if (!Match.Success)
			{
				return string.Empty;
			}
			return Match.Value;
		}

		private static string ParseTitle(string text)
		{
			// The text after "___" or after an underscore-framed ten-digit number, up to the last
			// underscore; in "p___A_B_C" the match is "A_B".
			Match Match = Regex.Match(text, "(?<=___|_[0-9]{10}_).*(?=_)");
			if (!Match.Success)
			{
				return string.Empty;
			}
			return Match.Value;
		}

		private static string ParseId(string text)
		{
			// Exactly nine digits directly after "NR_" and followed by an underscore.
			Match Match = Regex.Match(text, "(?<=NR_)[0-9]{9}(?=_)");
			if (!Match.Success)
			{
				return string.Empty;
			}
			return Match.Value;
		}

		private static string ParseBelDat(string text)
		{
			// Takes the first run of exactly sixteen digits framed by underscores, reads its first
			// eight as yyyyMMdd and returns that date as dd.MM.yyyy.
			Match Match = Regex.Match(text, "(?<=_)[0-9]{16}(?=_)");
			if (!Match.Success)
			{
				return string.Empty;
			}
			DateTime date;
			DateTime.TryParseExact(Match.Value.Substring(0, 8), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
			return date.ToString("dd.MM.yyyy");
		}

		private static string ReplaceText(string text)
		{
			// Every occurrence of each listed phrase becomes "Gutschrift", checked in array order.
			string[] PhrasesToReplace = new string[] {
			"Zins",
			"Thesaurierung_Investmentfonds_(Schweizer_Steuern)",
			"Vermoegensverwaltungsgebuehr",
			"Abrechnung_Anlagetarif",
			"Loeschbestaetigung_e-banking",
			"Abrechnung__Ihr_Kauf_(Emission)",
			"Dritteinzahlung",
			"Uebertrag",
			"Ihr_neues_Freizuegigkeitskonto",
			"Belastungsanzeige",
			"Gutschriftanzeige",
			"Gutschriftsanzeige"
		};
			foreach (string Phrase in PhrasesToReplace)
			{
				if (text.Contains(Phrase))
				{
					text = text.Replace(Phrase, "Gutschrift");
				}
			}
			return text;
		}

		public List<string> ReceivedFiles
		{
			get { return receivedFiles; }
			// The setter swaps the whole list; AllFiles and HasFiles then read the new one.
			set { receivedFiles = value; }
		}
		
		public List<string> DecodedFiles
		{
			get { return decodedFiles; }
		}

		public List<string> AllFiles
		{
			get
			{
				// A new list on each call, received names first, so changing it leaves the stored
				// lists untouched.
				List<string> all = new List<string>(receivedFiles);
				all.AddRange(decodedFiles);
				return all;
			}
		}
		
		public bool HasFiles
		{
			get { return receivedFiles.Count > 0 || decodedFiles.Count > 0; }
		}
	}
}
