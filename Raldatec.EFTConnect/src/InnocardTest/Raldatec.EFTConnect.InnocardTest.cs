/*
 * Replaces the remote service's replies with fixed XML, so the unique-ID, merchant-structure and
 * financial-data steps can run without these methods calling an endpoint. The request classes only
 * carry public fields. Each response class either takes a ready result string or builds a canned
 * XML document in its other constructor. InnocardServiceClient builds these responses; of the
 * request data, only GetFinancialData's sequence number is used. The terminal and merchant IDs in
 * the financial records also appear in the merchant structure, so results from the two calls can
 * be joined in tests.
 */
namespace Raldatec.EFTConnect.InnocardTest
{

    /// <summary>
    /// Credentials for the unique-ID call. The test client never reads them, so any values,
    /// including null, give the same reply.
    /// </summary>
    public class GetUniqueIDRequest
    {
        public string UserId;
        public string Password;

        /// <summary>
        /// Leaves both fields null. Needed alongside the two-argument constructor so callers can
        /// set the fields one by one.
        /// </summary>
        public GetUniqueIDRequest()
        {

        }

        public GetUniqueIDRequest(string UserId, string Password)
        {
            this.UserId = UserId;
            this.Password = Password;
        }

    }

    /// <summary>
    /// Holds the reply to the unique-ID call as one XML string; callers parse the UniqueID element
    /// out of it.
    /// </summary>
    public class GetUniqueIDResponse
    {

        public string GetUniqueIDResult;

        /// <summary>
        /// Fills the result with a fixed login document. Every call gets the same unique ID, so
        /// tests can compare it against a constant.
        /// </summary>
        public GetUniqueIDResponse()
        {
            GetUniqueIDResult = @"<?xml version=""1.0"" encoding=""UTF-8""?>
                <inn:Login xmlns:inn=""www.innocard.ch"" inn:version=""1.0"">
                <inn:UniqueID>fdb14984-097e-4d38-9113-5b7b5ae53de9</inn:UniqueID>
                </inn:Login>";
        }
        /// <summary>
        /// Takes the result as given, with no parsing or checks, so a test can feed malformed or
        /// empty XML.
        /// </summary>
        public GetUniqueIDResponse(string GetUniqueIDResult)
        {
            this.GetUniqueIDResult = GetUniqueIDResult;
        }
    }

    /// <summary>
    /// Session ID plus root merchant ID for the merchant-structure call. The test client ignores
    /// both.
    /// </summary>
    public class GetMerchantStructureRequest
    {

        public string UniqueId;
        public string RootMerchantId;

        public GetMerchantStructureRequest()
        {

        }

        public GetMerchantStructureRequest(string UniqueId, string RootMerchantId)
        {
            this.UniqueId = UniqueId;
            this.RootMerchantId = RootMerchantId;
        }
    }
    /// <summary>
    /// Holds the merchant-structure reply as raw XML text.
    /// </summary>
    public class GetMerchantStructureResponse
    {
        public string GetMerchantStructureResult;


        /// <summary>
        /// Builds a fixed structure of two merchants with three terminals each. One terminal of the
        /// second merchant has Active set to false, so code that filters out inactive terminals has
        /// a case to skip. The single-quoted XML declaration needs no doubling inside the verbatim
        /// string; the double-quoted attributes do.
        /// </summary>
        public GetMerchantStructureResponse()
        {
            GetMerchantStructureResult = @"<?xml version='1.0' encoding='UTF-8'?>
                <inn:MerchantStructure 
                  xmlns:inn=""http://www.innocard.ch"" inn:version=""1.0"" 
                  xmlns:ep2=""http://www.eftpos2000.ch"">
                  <inn:Merchant>
                    <ep2:MctID>EXMPL0010000001</ep2:MctID>
                    <inn:SetOfTrm>
                      <inn:Trm>
                        <inn:Active>true</inn:Active>
                        <ep2:TrmID>31544637</ep2:TrmID>
                      </inn:Trm>
                      <inn:Trm>
                        <inn:Active>true</inn:Active>
                        <ep2:TrmID>31544638</ep2:TrmID>
                      </inn:Trm>
                      <inn:Trm>
                        <inn:Active>true</inn:Active>
                        <ep2:TrmID>31544639</ep2:TrmID>
                      </inn:Trm>
                    </inn:SetOfTrm>
                    <ep2:MctNameLoc>
                      <ep2:MctCompName>Raldatec AG</ep2:MctCompName>
                      <ep2:MctStreetName>Musterstrasse</ep2:MctStreetName>
                      <ep2:MctStreeNum>12</ep2:MctStreeNum>
                      <ep2:MctPC>8000</ep2:MctPC>
                      <ep2:MctCity>Musterstadt</ep2:MctCity>
                      <ep2:MctAddInfo>Sales</ep2:MctAddInfo>
                      <ep2:MctCntryCode>756</ep2:MctCntryCode>
                    </ep2:MctNameLoc>
                  </inn:Merchant>
                  <inn:Merchant>
                      <ep2:MctID>EXMPL0010000002</ep2:MctID>
                      <inn:SetOfTrm>
                        <inn:Trm>
                            <inn:Active>true</inn:Active>
                            <ep2:TrmID>10400021</ep2:TrmID>
                        </inn:Trm>
                        <inn:Trm>
                            <inn:Active>false</inn:Active>
                            <ep2:TrmID>10400022</ep2:TrmID>
                        </inn:Trm>
                        <inn:Trm>
                            <inn:Active>true</inn:Active>
                            <ep2:TrmID>31544444</ep2:TrmID>
                        </inn:Trm>
                      </inn:SetOfTrm>
                      <ep2:MctNameLoc>
                        <ep2:MctCompName>Raldatec AG Filliale 2</ep2:MctCompName>
                        <ep2:MctStreetName>Musterstrasse</ep2:MctStreetName>
                        <ep2:MctStreeNum>12</ep2:MctStreeNum>
                        <ep2:MctPC>8000</ep2:MctPC>
                        <ep2:MctCity>Musterstadt</ep2:MctCity>
                        <ep2:MctAddInfo>Sales</ep2:MctAddInfo>
                        <ep2:MctCntryCode>756</ep2:MctCntryCode>
                      </ep2:MctNameLoc>
                  </inn:Merchant>
                </inn:MerchantStructure>";
        }

        /// <summary>
        /// Takes the result as given, with no parsing or checks.
        /// </summary>
        public GetMerchantStructureResponse(string GetMerchantStructureResult)
        {
            this.GetMerchantStructureResult = GetMerchantStructureResult;
        }

    }


    /// <summary>
    /// Paging parameters for the financial-data call. Only SequenceNr shapes the test reply; the
    /// other fields are never read by the test client.
    /// </summary>
    public class GetFinancialDataRequest
    {

        public string UniqueId;
        public string RootMerchantId;
        public int SequenceNr;
        public int MaxDataBlocNumber;

        public GetFinancialDataRequest()
        {

        }

        public GetFinancialDataRequest(string UniqueId, string RootMerchantId, int SequenceNr, int MaxDataBlocNumber)
        {
            this.UniqueId = UniqueId;
            this.RootMerchantId = RootMerchantId;
            this.SequenceNr = SequenceNr;
            this.MaxDataBlocNumber = MaxDataBlocNumber;
        }

    }

    /// <summary>
    /// Holds one page of financial records as XML text. Its content depends on the sequence number
    /// passed in.
    /// </summary>
    public class GetFinancialDataResponse
    {

        public string GetFinancialDataResult;

        /// <summary>
        /// Simulates paging: a caller that keeps asking from the next sequence number sees records
        /// until the number passes 10, then an empty page.
        /// </summary>
        public GetFinancialDataResponse(int SequenceNr)
        {

            // Above 10 the reply is a FinancialData element with no messages, which signals that
            // nothing is left to fetch. For example, 11 gives the empty document, while 10 still
            // gives records 10 and 11.
            if (SequenceNr > 10)
            {
                GetFinancialDataResult = @"<?xml version=""1.0"" encoding=""UTF-8""?>
                <inn:FinancialData xmlns:inn=""http://www.innocard.ch"" inn:version=""1.0""
                                   xmlns:ep2=""http://www.eftpos2000.ch""/>";
            }
            else
            {
                // Two messages, numbered SequenceNr and SequenceNr + 1 in both ExportSeq and
                // TrxSeqCnt. For example, 5 yields 5 and 6, so the next request should start at 7.
                // In each record, TrxAmt 350 minus AmtFee 13 gives AmtSettlement 337. This is an
                // interpolated verbatim string, so any literal brace added to the XML must be
                // doubled.
                GetFinancialDataResult = $@"<?xml version=""1.0"" encoding=""UTF-8""?>
                <inn:FinancialData xmlns:inn=""http://www.innocard.ch"" inn:version=""1.0""
                                   xmlns:ep2=""http://www.eftpos2000.ch"">
                  <ep2:message specversion=""0520"">
                    <ep2:rafrsp msgnum=""0"" inn:ExportSeq=""{SequenceNr}"">
                      <ep2:RAFHead>
                        <ep2:AcqID>00000000001</ep2:AcqID>
                        <ep2:MctID>EXMPL0010000000</ep2:MctID>
                        <ep2:PeEndDate>20140122</ep2:PeEndDate>
                        <ep2:PMSID>06000000033</ep2:PMSID>
                        <ep2:RAFDate>20140122</ep2:RAFDate>
                        <ep2:RAFTime>030709</ep2:RAFTime>
                        <ep2:SetCurrC>
                          <ep2:CurrData>
                            <ep2:TrxCurr>756</ep2:TrxCurr>
                            <ep2:TrxCurrE>2</ep2:TrxCurrE>
                          </ep2:CurrData>
                        </ep2:SetCurrC>
                      </ep2:RAFHead>
                      <ep2:RAFDet>
                        <ep2:bdrecdet>
                          <ep2:AcqPayDate>20140122</ep2:AcqPayDate>
                          <ep2:AmtFeeCurrC>756</ep2:AmtFeeCurrC>
                          <ep2:AmtFee>13</ep2:AmtFee>
                          <ep2:AmtSettlementCurrC>756</ep2:AmtSettlementCurrC>
                          <ep2:AmtSettlement>337</ep2:AmtSettlement>
                          <ep2:ContractPNo></ep2:ContractPNo>
                          <ep2:SalesSlipID></ep2:SalesSlipID>
                          <ep2:SettleID>ADCHF00017388876</ep2:SettleID>
                          <ep2:TrmID>31544637</ep2:TrmID>
                          <ep2:TrxAccept>0</ep2:TrxAccept>
                          <ep2:TrxAmt>350</ep2:TrxAmt>
                          <ep2:TrxCurrC>756</ep2:TrxCurrC>
                          <ep2:TrxDate>20140117</ep2:TrxDate>
                          <ep2:TrxOri>00</ep2:TrxOri>
                          <ep2:TrxSeqCnt>{SequenceNr}</ep2:TrxSeqCnt>
                          <ep2:TrxTime>174011</ep2:TrxTime>
                          <ep2:TrxTypeExt>0</ep2:TrxTypeExt>
                          <ep2:POSEntry>05</ep2:POSEntry>
                          <ep2:AuthC></ep2:AuthC>
                          <ep2:MctID>EXMPL0010000001</ep2:MctID>
                          <ep2:BrandID>oAAAAVcAIQ==</ep2:BrandID>
                          <ep2:AID>oAAAAAQwYA==</ep2:AID>
                          <ep2:TrxRefNum></ep2:TrxRefNum>
                        </ep2:bdrecdet>
                      </ep2:RAFDet>
                    </ep2:rafrsp>
                  </ep2:message>
                  <ep2:message specversion=""0520"">
                    <ep2:rafrsp msgnum=""0"" inn:ExportSeq=""{SequenceNr + 1}"">
                      <ep2:RAFHead>
                        <ep2:AcqID>00000000001</ep2:AcqID>
                        <ep2:MctID>EXMPL0010000000</ep2:MctID>
                        <ep2:PeEndDate>20140123</ep2:PeEndDate>
                        <ep2:PMSID>06000000033</ep2:PMSID>
                        <ep2:RAFDate>20140123</ep2:RAFDate>
                        <ep2:RAFTime>030709</ep2:RAFTime>
                        <ep2:SetCurrC>
                          <ep2:CurrData>
                            <ep2:TrxCurr>756</ep2:TrxCurr>
                            <ep2:TrxCurrE>2</ep2:TrxCurrE>
                          </ep2:CurrData>
                        </ep2:SetCurrC>
                      </ep2:RAFHead>
                      <ep2:RAFDet>
                        <ep2:bdrecdet>
                          <ep2:AcqPayDate>20140123</ep2:AcqPayDate>
                          <ep2:AmtFeeCurrC>756</ep2:AmtFeeCurrC>
                          <ep2:AmtFee>13</ep2:AmtFee>
                          <ep2:AmtSettlementCurrC>756</ep2:AmtSettlementCurrC>
                          <ep2:AmtSettlement>337</ep2:AmtSettlement>
                          <ep2:ContractPNo></ep2:ContractPNo>
                          <ep2:SalesSlipID></ep2:SalesSlipID>
                          <ep2:SettleID>ADCHF00017388876</ep2:SettleID>
                          <ep2:TrmID>31544444</ep2:TrmID>
                          <ep2:TrxAccept>0</ep2:TrxAccept>
                          <ep2:TrxAmt>350</ep2:TrxAmt>
                          <ep2:TrxCurrC>756</ep2:TrxCurrC>
                          <ep2:TrxDate>20140118</ep2:TrxDate>
                          <ep2:TrxOri>00</ep2:TrxOri>
                          <ep2:TrxSeqCnt>{SequenceNr + 1}</ep2:TrxSeqCnt>
                          <ep2:TrxTime>230140</ep2:TrxTime>
                          <ep2:TrxTypeExt>0</ep2:TrxTypeExt>
                          <ep2:POSEntry>05</ep2:POSEntry>
                          <ep2:AuthC>YW4AQY</ep2:AuthC>
                          <ep2:MctID>EXMPL0010000002</ep2:MctID>
                          <ep2:BrandID>oAAAAVcAIQ==</ep2:BrandID>
                          <ep2:AID>oAAAAAQwYA==</ep2:AID>
                          <ep2:TrxRefNum>8818740</ep2:TrxRefNum>
                        </ep2:bdrecdet>
                      </ep2:RAFDet>
                    </ep2:rafrsp>
                  </ep2:message>
                </inn:FinancialData>";
            }

        }

        /// <summary>
        /// Takes the result as given, for tests that supply their own page.
        /// </summary>
        public GetFinancialDataResponse(string GetFinancialDataResult)
        {
            this.GetFinancialDataResult = GetFinancialDataResult;
        }

    }

    /// <summary>
    /// Implements the test contract by building responses locally; none of these methods use the
    /// base class's channel.
    /// </summary>
    public class InnocardServiceClient : System.ServiceModel.ClientBase<IEftTestService>, IEftTestService
    {
        /// <summary>
        /// Ignores the credentials and always returns the fixed unique ID.
        /// </summary>
        public GetUniqueIDResponse GetUniqueID(GetUniqueIDRequest request)
        {
            return new GetUniqueIDResponse();
        }

        /// <summary>
        /// Ignores the session and root merchant and always returns the same two-merchant
        /// structure.
        /// </summary>
        public GetMerchantStructureResponse GetMerchantStructure(GetMerchantStructureRequest request)
        {
            return new GetMerchantStructureResponse();
        }

        /// <summary>
        /// Passes only the sequence number on, so the page depends on it alone. A null request
        /// throws before any response is built.
        /// </summary>
        public GetFinancialDataResponse GetFinancialData(GetFinancialDataRequest request)
        {
            return new GetFinancialDataResponse(request.SequenceNr);
        }
    }
}
