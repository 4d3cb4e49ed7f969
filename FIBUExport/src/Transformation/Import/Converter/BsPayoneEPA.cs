/*
 * Reads fixed-width text files line by line and writes one semicolon-separated table with a header
 * row and one row per "210", "510" or "612" record. Locals declared before the file loop keep the
 * payout date, reference and card from the last "210" or "510" record. These values carry into
 * later rows, even across input files. "612" rows map their terminal ID to a location label
 * through Stao. Everything is buffered in memory and written to the output file only after all
 * input has been read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace FIBUExport.Transformation.Import;

public class BsPayoneEPA : IFileConverter
{
	/// <summary>
	/// The value is the two-digit code found right after "510" in a "510" record, so "51010..."
	/// maps to Visa; a code not listed here prints as its number.
	/// </summary>
	private enum Cards
	{
		JCB = 11,
		Maestro = 16,
		Visa = 10,
		MasterCard = 14,
		VPay = 18,
		CUP = 17,
		Diners = 19
	}

	private class ParsedLineRecord
	{
		public DateTime Date { get; set; }

		public string Line { get; set; }

		public string[] Column { get; set; }

		public int BatchKey { get; set; }

		public int SettleKey { get; set; }
	}

	/// <summary>
	/// Maps the eight-character terminal ID of a "612" record to the location written in the last
	/// column; an ID missing from this table makes the lookup throw.
	/// </summary>
	public Dictionary<string, string> Stao = new Dictionary<string, string>
	{
		{ "10100753", "11001 PLACE PURY" },
		{ "10100752", "9001 PLACE PURY" },
		{ "10102707", "7052 GARE NORD " },
		{ "10102716", "5006 SERRIERES-RUAU" },
		{ "10102718", "1505 INDIENNES " },
		{ "10102719", "TN NEUCHATEL TEST AIZ" },
		{ "10102721", "TN NEUCHATEL TEST TVM " },
		{ "10102722", "1507 ST. BLAISE CENTRE " },
		{ "10102720", "1506 SOUS-LES-VIGNES " },
		{ "10102726", "12 MOBILITE " },
		{ "10102724", "1508 GARE NORD " },
		{ "10102729", "1509 SENTIER DE LA GARE" },
		{ "10102723", "1513 GOUTTES D'OR " },
		{ "10102727", "1514 MONRUZ " },
		{ "10102737", "1510 ROUGES-TERRES " },
		{ "10102738", "1511 PORT D'HAUTERIVE " },
		{ "10102739", "1512 LATENIUM " },
		{ "10102740", "1519 BAS-DU-MAIL " },
		{ "10102743", "1516 CHEMIN DES MULETS" },
		{ "10102742", "1520 MICROCITY " },
		{ "10102741", "1515 FALAISES " },
		{ "10102744", "1521 HOPITAL POURTALES" },
		{ "10102747", "1517 SAARS 55 " },
		{ "10102749", "1518 SAARS 17" },
		{ "10102753", "1025 MARIN-EPANIER GARE" },
		{ "10102755", "1502 COUVIERS " },
		{ "10102757", "1503 MARIN CENTRE " },
		{ "10102760", "1504 MARIN VILLAGE " },
		{ "10102852", "1523 UNIVERSITE " },
		{ "10102853", "1524 JARDIN ANGLAIS " },
		{ "10102837", "1522 LYCEE DE-ROUGEMONT " },
		{ "10102870", "3504 NICOLE " },
		{ "10102869", "1525 NUMA-DROZ " },
		{ "10102872", "3505 PHARMACIE " },
		{ "10102871", "2002 ORIETTE " },
		{ "10102874", "3506 CEVENOIS " },
		{ "10102873", "2009  BATTIEUX " },
		{ "10102875", "3510 DRAIZES " },
		{ "10102876", "2010 SERRIERES " },
		{ "10102877", "2503 TIVOLI " },
		{ "10102878", "2504 GRISE-PIERRE" },
		{ "10102879", "3511 VAUSEYON" },
		{ "10102880", "2505 PORT-ROULANT" },
		{ "10102881", "3513 POUDRIERES " },
		{ "10102883", "3514 ST. NICOLAS MEN" },
		{ "10102882", "2506 CHEMINEE " },
		{ "10102885", "3515 CHAMP-COCO " },
		{ "10102884", "2507 BAS-DE-LA-MAIN " },
		{ "10102886", "2508 REGIONAL " },
		{ "10102887", "3003 ECLUSE " },
		{ "10102888", "3008 BEAUREGARD " },
		{ "10102889", "3009 VAUSEYON " },
		{ "10102890", "3503 CORCELLES COLLEGE " },
		{ "10102987", "3516 PREBARREAU " },
		{ "10102989", "3517 ECLUSE " },
		{ "10102990", "3520 PESEUX TEMPLE" },
		{ "10102991", "7003 TERREAUX " },
		{ "10102992", "7004 ROCHETTES " },
		{ "10102993", "9012 ACACIAS " },
		{ "10102994", "9016 DENIS ROUGEMONT" },
		{ "10102995", "9506 AV. DES CADOLLES " },
		{ "10102996", "12001 ECLUSE " },
		{ "10105826", "TN NEUCHATEL,PLACE PURY" },
		{ "10104068", "5 ATELIER TEST " },
		{ "10104070", "3508 VIGNOBLE " },
		{ "10104071", "3512 BEAUREGARD " },
		{ "10104072", "5001 PLACE PURY " },
		{ "10104073", "7005 GARE NORD " },
		{ "10104074", "9014 PIERRE-A-BOT " },
		{ "10104076", "9507 VERGER-ROND " },
		{ "10104077", "9509 PIERRE-QUI-ROULE" },
		{ "10104078", "12004 PLAN " },
		{ "10104295", "5002 EVOLE " },
		{ "10104296", "5003 CHAMP-BOUGIN " },
		{ "10104297", "5004 PORT-SERRIERES " },
		{ "10104298", "5007 AUVERNIER " },
		{ "10104299", "5008 BAS-DES-ALLEES" },
		{ "10104303", "5009 COLOMBIER " },
		{ "10104304", "5010 CHEZARDS " },
		{ "10104305", "5011 AREUSE " },
		{ "10104306", "5012 LES ISLES " },
		{ "10104307", "5013 TUILIERE " },
		{ "10104308", "5014 BOUDRY LITTORAIL" },
		{ "10104309", "5015 BOUDRY LITTORAIL" },
		{ "10104310", "5021 PLACE PURY " },
		{ "10104312", "5024 PORT-SERRIERES " },
		{ "10104313", "5027 AUVERNIER " },
		{ "10104317", "5029 COLOMBIER " },
		{ "10104318", "5031 AREUSE " },
		{ "10104320", "200001 GARE CDF " },
		{ "10104321", "200002 GARE CDF " },
		{ "10104322", "200003 JEAN-RICHARD" },
		{ "10104323", "200004 GR FONTAINE " },
		{ "10104324", "200005 ESPACITE " },
		{ "10104326", "200007 ENTILLES " },
		{ "10104327", "200008 EPLATURES JAUNES" },
		{ "10104325", "200006 F-COURVOISIER " },
		{ "10104332", "200009 EPLATURES NORD " },
		{ "10104333", "200010 NUMAGA " },
		{ "10104334", "200011 COULLERY " },
		{ "10104335", "200012 BOIS PT CHATEAU " },
		{ "10104338", "200014 PARC SPORTS " },
		{ "10104339", "200015 PATINOIRE " },
		{ "10104342", "200017 FORGES " },
		{ "10104343", "200018 CRET-DU-LOCLE" },
		{ "10104341", "200016 JACOB-BRANDT " },
		{ "10104356", "200030 GARE CDF " },
		{ "10104357", "200301 PLACE DU MARCHE" },
		{ "10104358", "200302 JARDIN KLAUS " },
		{ "10104359", "200402 COUVET" },
		{ "10104360", "200403 MOTIERS " },
		{ "10104362", "200404 FLEURIER " },
		{ "10104363", "200405 BUTTES " },
		{ "10104366", "200701 CERNIER CENTRE " },
		{ "10104364", "200414 FLEURIER " },
		{ "10104367", "200702 SOUS L'USINE " },
		{ "10104368", "200703 PLACE PURY " },
		{ "10104604", "200401 MINES D'ASPHALTE" },
		{ "10104605", "200412 COUVET " },
		{ "10104606", "200413 MOTIERS " },
		{ "10105395", "2 FESTIVITE 2 " },
		{ "10105396", "7008 FAHYS " },
        { "10105397", "1001 PLACE PURY" },
		{ "10105398", "1002 POSTE " },
		{ "10105399", "1003 UNIVERSITE" },
		{ "10105401", "7009 PORTES ROUGES " },
		{ "10105400", "10509 COLLEGE DES PARCS" },
		{ "10105402", "1004 LYCEE D-ROUGEMONT " },
		{ "10105404", "1005 HOPITAL POURTALES " },
		{ "10105406", "7010 STE-HELENE " },
		{ "10105403", "10510 CHAUMIERE " },
		{ "10105407", "1006 MICROCITY " },
		{ "10105408", "1007 BAS-DU-MAIL " },
		{ "10105409", "1008 SAARS 17 " },
		{ "10105410", "11002 MALADIERE " },
		{ "10105411", "1009 SAARS 55 " },
		{ "10105413", "7011 FAVARGE " },
		{ "10105412", "1010 CHEMIN DES MULETS" },
		{ "10105415", "11003 RIVERAINE " },
		{ "10105414", "1011 FALAISES " },
		{ "10105416", "7012 LA COUDRE " },
		{ "10105417", "1012 MONRUZ " },
		{ "10105419", "1014 LATENIUM " },
		{ "10105418", "1013 GOUTTES D'OR " },
		{ "10105420", "1015 PORT D'HAUTERIVE " },
		{ "10105421", "1016 ROUGES-TERRES " },
		{ "10105422", "1017 SENTIER DE LA GARE" },
		{ "10105423", "11005 PISCINE " },
		{ "10105424", "1018 GARE NORD " },
		{ "10105426", "1019 ST-BLAISE CENTRE" },
		{ "10105425", "11502 MALADIERE " },
		{ "10105427", "1020 SOUS-LES-VIGNES" },
		{ "10105428", "1021 INDIENNES " },
		{ "10105431", "11503 RIVERAINE " },
		{ "10105432", "1023 MARIN CENTRE " },
		{ "10105430", "1022 MARIN-VILLAGE " },
		{ "10105438", "12002 BOINE " },
		{ "10105440", "12003 COTE " },
		{ "10105442", "13001 LA COUDRE" },
		{ "10105444", "13002 CHAUMONT " },
		{ "10105507", "9015 TROIS-CHENES " },
		{ "10105509", "9516 ROCHER " },
		{ "10105511", "9601 PLACE PURY " },
		{ "10104336", "200013 HOPITAL " },
		{ "10105767", "TN NEUCHATEL,ROCHER 9610" },
		{ "10105872", "TN NEUCHATEL,ERMITAGE 96" },
		{ "10105874", "TN NEUCHATEL,MATILE 16 9" },
		{ "10105875", "TN NEUCHATEL,MATILE 34 9" },
		{ "10106900", "TN NEUCHATEL,FONTAINE-AN" },
		{ "10106902", "TN NEUCHATEL,ROCHER 1000" },
		{ "10106904", "TN NEUCHATEL,GARE SORTIE" },
		{ "10106906", "TN NEUCHATEL,PONT DES PA" },
		{ "10106907", "TN PESEUX,TOMBET 10504" },
		{ "10106915", "TN NEUCHATEL,CASELLE 105" },
		{ "10106917", "TN NEUCHATEL,CIMETIERE 1" },
		{ "10106919", "TN NEUCHATEL,PLAN FUNICU" },
		{ "10106921", "TN NEUCHATEL,LA COUDRE 1" },
		{ "10106925", "TN CHAUMONT 14002 " }
	};

	public void Convert(string inputFile, string outputFile)
	{
		// Wraps the single file in an array so both overloads share the multi-file path.
		Convert(new string[1] { inputFile }, outputFile);
	}

	public void Convert(IEnumerable<string> inputFiles, string outputFile)
	{
		// The old output is removed up front, so if any later parse throws, no output file is left
		// at all.
		if (File.Exists(outputFile))
		{
			File.Delete(outputFile);
		}
		// Holds the entire output until the end; the state variables below persist across lines
		// and files, so a "612" line in a later file reuses the reference and card from an earlier
		// one unless new "210" and "510" lines arrive.
		StringBuilder stringBuilder = new StringBuilder();
		string payoutDate = string.Empty;
		string recordDate = string.Empty;
		string reference = string.Empty;
		decimal grossAmount = default(decimal);
		decimal netAmount = default(decimal);
		decimal disagio = default(decimal);
		decimal fee = default(decimal);
		decimal transactionAmount = default(decimal);
		string location = string.Empty;
		string terminalId = string.Empty;
		string card = string.Empty;
		// Record order matters: a "510" or "612" line before any "210" line has an empty payout
		// date, and payoutDate.Substring(0, 10) then throws.
		foreach (string inputFile in inputFiles)
		{
			string line = string.Empty;
			using StreamReader streamReader = new StreamReader(inputFile, Encoding.ASCII);
			while ((line = streamReader.ReadLine()) != null)
			{
				// The header is added only while the buffer is empty, so it appears once, and
				// never if a "210" line comes before the first "100" line.
				if (line.StartsWith("100") && stringBuilder.Length == 0)
				{
					stringBuilder.AppendLine(string.Format("Date du paiment;Montant Brut;Disagio;Frais;Montant Net;Reference;Carte;Date & heure;Montant Transaction;TerminalID;Société"));
				}
				if (line.StartsWith("210"))
				{
					// The eight characters at offset 240 are a yyyyMMdd date; it is turned back
					// into a string in the current culture, and the later Substring(0, 10) keeps
					// only its first ten characters.
					payoutDate = DateTime.ParseExact(line.Substring(240, 8), "yyyyMMdd", null).ToString();
					// Amounts are twelve-digit cent values, so "000000012345" becomes 123.45.
					grossAmount = System.Convert.ToDecimal(line.Substring(105, 12)) / 100.0m;
					netAmount = System.Convert.ToDecimal(line.Substring(171, 12)) / 100.0m;
					disagio = System.Convert.ToDecimal(line.Substring(124, 12)) / 100.0m;
					fee = System.Convert.ToDecimal(line.Substring(143, 12)) / 100.0m;
					reference = line.Substring(61, 16);
					// A "210" row fills only the first six columns and ends with a semicolon,
					// leaving the card and transaction columns empty.
					stringBuilder.AppendLine(string.Format(payoutDate.Substring(0, 10) + ";" + grossAmount.ToString() + ";" + disagio.ToString() + ";" + fee.ToString() + ";" + netAmount.ToString() + ";" + reference + ";"));
				}
				if (line.StartsWith("510"))
				{
					recordDate = DateTime.ParseExact(line.Substring(240, 8), "yyyyMMdd", null).ToString();
					grossAmount = System.Convert.ToDecimal(line.Substring(86, 12)) / 100.0m;
					netAmount = System.Convert.ToDecimal(line.Substring(188, 12)) / 100.0m;
					disagio = System.Convert.ToDecimal(line.Substring(124, 12)) / 100.0m;
					fee = System.Convert.ToDecimal(line.Substring(143, 12)) / 100.0m;
					// Sets the card name that later "612" rows repeat until the next "510" line.
					card = ((Cards)System.Convert.ToInt32(line.Substring(3, 2))).ToString();
					stringBuilder.AppendLine(string.Format(payoutDate.Substring(0, 10) + ";" + grossAmount.ToString() + ";" + disagio.ToString() + ";" + fee.ToString() + ";" + netAmount.ToString() + ";" + reference + ";" + card + ";" + recordDate.Substring(0, 10)));
				}
				if (line.StartsWith("612"))
				{
					// The fourteen characters at offset 49 hold the transaction timestamp; unlike
					// the other dates it is written untrimmed, time included.
					recordDate = DateTime.ParseExact(line.Substring(49, 14), "yyyyMMddHHmmss", null).ToString();
					// The transaction amount is a ten-digit cent value, so "0000001550" becomes
					// 15.50.
					transactionAmount = System.Convert.ToDecimal(line.Substring(33, 10)) / 100.0m;
					terminalId = line.Substring(69, 8);
					location = Stao[terminalId];
					// The five empty fields leave the amount and fee columns blank, so that only
					// the transaction columns carry values on these rows.
					stringBuilder.AppendLine(string.Format(payoutDate.Substring(0, 10) + ";;;;;" + reference + ";" + card + ";" + recordDate + ";" + transactionAmount.ToString() + ";" + terminalId + ";" + location));
				}
			}
		}
		// Encoding.Default is the platform default, which differs from the ASCII used for reading,
		// so output bytes follow that default.
		StreamWriter streamWriter = new StreamWriter(outputFile, append: false, Encoding.Default);
		streamWriter.Write(stringBuilder.ToString());
		streamWriter.Flush();
		streamWriter.Close();
	}
}
