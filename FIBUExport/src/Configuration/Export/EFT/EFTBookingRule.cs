/*
 * Holds one EFT booking rule: the products and CPBranch objects it covers, and the grouping flags
 * that decide whether detail rules are kept per product, per branch or per pair. Posting settings
 * such as Posting, DCFlag and the elements are read from BookingRule. XML stores products and
 * branches as id lists, and the ProductIds and LocationIds setters turn those ids back into
 * objects through FibuSyncConfiguration. removeProduct, removeBranch and replaceProduct keep
 * RuleDetails in step with the grouped dimensions, and checkIntegrity reports product/branch pairs
 * with no matching detail rule. Before a transformation run, prepareForProcessing builds the key
 * map that configRuleBySettlement uses, and GetHTMLOverview renders the whole rule as HTML.
 */
using System.Collections.Generic;
using System.Text;
using FIBUExport.Common;
using FIBUExport.Configuration.OrganizationFolder;
using FIBUExport.Configuration.ProductFolder;
using FIBUExport.Resources;
using FIBUExport.Transformation.Import;
using System;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace FIBUExport.Configuration.Export.EFT
{
    /// <summary>
    /// A booking rule is defined for a product and a cp branch.
    /// Only if all rule elements match, the transformation process
    /// will create a spread according to this rule
    /// </summary>
    public class EFTBookingRule : BookingRule, System.IComparable<EFTBookingRule>, IHTMLOverview
    {
        /// <summary>
        /// When true, detail rules are kept per product: removeProduct and replaceProduct update
        /// RuleDetails, checkDetailRules requires a detail with the same product, and the product
        /// id becomes part of the key used by configRuleBySettlement.
        /// </summary>
        private bool groupProducts;
        /// <summary>
        /// When true, detail rules are kept per branch: removeBranch deletes the branch's details,
        /// checkDetailRules requires a detail with the same branch, and the location id becomes
        /// part of the key used by configRuleBySettlement.
        /// </summary>
        private bool groupBranches;
        private AmountSourceType amountSource;
        private EFTSourceType eftSource;
        /// <summary>
        /// Kept free of repeats by addProduct; XML stores it only through ProductIds.
        /// </summary>
        private List<Product> products;
        /// <summary>
        /// Keyed by CPBranch.LocationId, so LocationIds is just the key set and containsBranch is a
        /// key lookup.
        /// </summary>
        private Dictionary<string, CPBranch> cpBranches;
        /// <summary>
        /// Null until prepareForProcessing fills it for grouped MultiSingle rules; maps a
        /// product-id-plus-location-id string to an index into MultiSingleRules. The copy
        /// constructor does not carry it over.
        /// </summary>
        private Dictionary<string, int> ruleDetailKeys;

        [XmlAttribute("PostingDateLevel")]
        public EFTPostingLevel PostingDateLevel { get; set; }

        /// <summary>
        /// Leaves ruleDetailKeys null. The XML serializer needs this parameterless constructor and
        /// then fills products and branches through the id setters.
        /// </summary>
        public EFTBookingRule() : base()
        {
            products = new List<Product>();
            cpBranches = new Dictionary<string, CPBranch>();
        }

        /// <summary>
        /// Copies into new containers, so adding or removing products or branches on the copy
        /// leaves the original untouched, but the Product and CPBranch objects themselves are
        /// shared. Everything else is left to the BookingRule copy constructor.
        /// </summary>
        public EFTBookingRule(EFTBookingRule ruleToCopy)
            : base(ruleToCopy)
        {
            this.Products = new List<Product>(ruleToCopy.Products);
            this.cpBranches = new Dictionary<string, CPBranch>(ruleToCopy.cpBranches);
            this.amountSource = ruleToCopy.AmountSource;
            this.eftSource = ruleToCopy.EFTSource;
            this.groupBranches = ruleToCopy.GroupBranches;
            this.groupProducts = ruleToCopy.GroupProducts;
            this.PostingDateLevel = ruleToCopy.PostingDateLevel;
        }

        [XmlAttribute("GroupProducts")]
        public bool GroupProducts
        {
            get
            {
                return this.groupProducts;
            }
            set
            {
                this.groupProducts = value;
            }
        }

        [XmlAttribute("GroupBranches")]
        public bool GroupBranches
        {
            get
            {
                return this.groupBranches;
            }
            set
            {
                this.groupBranches = value;
            }
        }

        [XmlAttribute("AmountSource")]
        public AmountSourceType AmountSource
        {
            get
            {
                return this.amountSource;
            }
            set
            {
                this.amountSource = value;
            }
        }

        [XmlAttribute("EFTSource")]
        public EFTSourceType EFTSource
        {
            get
            {
                return this.eftSource;
            }
            set
            {
                this.eftSource = value;
            }
        }

        /// <summary>
        /// Serialized form of the product list. The getter builds a fresh array of ProductId values
        /// in list order, so products with ids 4 and 9 give [4, 9].
        /// </summary>
        [XmlElement("ProductId")]
        public int[] ProductIds
        {
            get
            {
                int[] productsResult = new int[products.Count];

                for (int i = 0; i < products.Count; i++)
                {
                    productsResult[i] = ((Product)products[i]).ProductId;
                }

                return productsResult;
            }
            set
            {
                // A null array leaves the current products untouched rather than clearing them.
                if (value == null)
                {
                    return;
                }

                int[] pIds = (int[])value;
                // Replaces the list rather than extending it. Each id is resolved through the
                // global product pool and passed to addProduct, which drops repeats.
                products.Clear();

                foreach (int productId in pIds)
                {
                    Product product = FibuSyncConfiguration.Instance.ProductPool.getProductById(productId);
                    this.addProduct(product);
                }
            }
        }

        /// <summary>
        /// Serialized form of the branch set, taken from the dictionary keys in the dictionary's
        /// enumeration order.
        /// </summary>
        [XmlElement("LocationId")]
        public string[] LocationIds
        {
            get
            {
                string[] result = new string[cpBranches.Count];
                cpBranches.Keys.CopyTo(result, 0);
                return result;
            }
            set
            {
                if (value == null)
                {
                    return;
                }

                string[] locIds = (string[])value;
                // Replaces the branch set. A lookup that yields null is skipped by addBranch, so
                // that id drops out of the rule.
                cpBranches.Clear();

                foreach (string loc in locIds)
                {
                    CPBranch cpBranch = FibuSyncConfiguration.Instance.OrganizationStructure.getCPBranch(loc);
                    this.addBranch(cpBranch);
                }
            }
        }

        public bool containsBranch(string locationId)
        {
            return cpBranches.ContainsKey(locationId);
        }

        /// <summary>
        /// Null is ignored. Adding a LocationId that is already present throws ArgumentException
        /// from Dictionary.Add.
        /// </summary>
        public void addBranch(CPBranch branch)
        {
            if (branch != null)
            {
                this.cpBranches.Add(branch.LocationId, branch);
            }
        }

        /// <summary>
        /// Removes the branch by LocationId. When branches are grouped, it also deletes every
        /// detail rule whose CPBranch is that same object (compared with ==), so no detail is left
        /// for a branch the rule no longer covers.
        /// </summary>
        public void removeBranch(CPBranch branch)
        {
            if (branch != null)
            {
                this.cpBranches.Remove(branch.LocationId);

                if (this.GroupBranches)
                {
                    // Indexes are collected first and removed in one removeRuleDetails call, so
                    // RuleDetails is not changed while it is being indexed.
                    List<int> indexesToDelete = new List<int>();

                    for (int i = 0; i < this.RuleDetails.Count; ++i)
                    {
						if (((EFTDetailRule)this.RuleDetails[i]).CPBranch == branch)
                            indexesToDelete.Add(i);
                    }

                    this.removeRuleDetails(indexesToDelete.ToArray());
                }
            }
        }

        /// <summary>
        /// Live view of the dictionary values: it reflects later adds and removes, and enumerating
        /// it while the branch set changes throws InvalidOperationException.
        /// </summary>
        [XmlIgnore]
        public ICollection<CPBranch> CPBranches
        {
            get
            {
                return this.cpBranches.Values;
            }
        }

        /// <summary>
        /// Unlike removeBranch, this leaves RuleDetails as it is, even when branches are grouped.
        /// </summary>
        public void clearBranches()
        {
            this.cpBranches.Clear();
        }

        public bool containsProduct(Product product)
        {
            return this.products.Contains(product);
        }

        /// <summary>
        /// Repeats, as judged by List.Contains and so by Product.Equals, are not added a second
        /// time.
        /// </summary>
        public void addProduct(Product product)
        {
            if (!this.products.Contains(product))
            {
                this.products.Add(product);
            }
        }

        /// <summary>
        /// Mirrors removeBranch for products: when products are grouped, detail rules pointing at
        /// this product (compared with ==) are removed as well.
        /// </summary>
        public void removeProduct(Product product)
        {
            if (product != null)
            {
                this.products.Remove(product);

                if (this.GroupProducts)
                {
                    List<int> indexesToDelete = new List<int>();

                    for (int i = 0; i < this.RuleDetails.Count; ++i)
                    {
						if (((EFTDetailRule)this.RuleDetails[i]).Product == product)
                            indexesToDelete.Add(i);
                    }

                    this.removeRuleDetails(indexesToDelete.ToArray());
                }
            }
        }

        /// <summary>
        /// Swaps one product for another and returns false, changing nothing, when currentProduct
        /// is null or not in the list. The new product is appended at the end, so the order
        /// changes: [4, 9, 7] with 4 replaced by 5 becomes [9, 7, 5].
        /// </summary>
        public bool replaceProduct(Product currentProduct, Product newProduct)
        {
            if (currentProduct != null && products.Contains(currentProduct))
            {
                products.Remove(currentProduct);
                products.Add(newProduct);

                // With grouped products, detail rules for the old product are re-pointed rather
                // than deleted, so their other settings carry over to the new product.
                if (this.GroupProducts)
                {
                    foreach (EFTDetailRule dtlRule in this.RuleDetails)
                    {
                        if (dtlRule.Product == currentProduct)
                        {
                            dtlRule.Product = newProduct;
                        }
                    }
                }

                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Like clearBranches, this leaves RuleDetails untouched.
        /// </summary>
        public void clearProducts()
        {
            this.products.Clear();
        }

        /// <summary>
        /// Not serialized. The setter stores the caller's list itself, so later changes to that
        /// list show up in the rule.
        /// </summary>
        [XmlIgnore]
        public List<Product> Products
        {
            get { return products; }
            set { products = value; }
        }

        /// <summary>
        /// Builds the error for a product/branch pair that has no matching detail rule, with the
        /// message chosen by which dimensions are grouped. checkDetailRules, its caller, passes
        /// false for both match flags, so each branch fires whenever its grouping combination
        /// holds. Nothing is added when neither dimension is grouped.
        /// </summary>
        private void addInfoMessage(ref List<MessageObject> messages, Product product, CPBranch branch,
            bool sameProduct, bool sameBranch)
        {
            //handle missing rule-details depending on grouping config
            if (groupProducts == false && groupBranches == true && !sameBranch)
            {
                //only branches are grouped -> there must be a rule-detail for every product
                messages.Add(new InfoMessage(Classification.ERROR,
                                             Resource.GetString("S679"),
                                             string.Format(Resource.GetString("S680"), Description, branch.Description)));
            }
            else if (groupBranches == false && groupProducts == true && !sameProduct)
            {
                //only products are grouped -> there must be a rule-detail for every branch
                messages.Add(new InfoMessage(Classification.ERROR,
                                             Resource.GetString("S679"),
                                             string.Format(Resource.GetString("S681"), Description, product.Brand)));
            }
            else if (groupBranches == true && groupProducts == true)
            {
                //missing rule-detail for product and branch combination
                if (!sameBranch | !sameProduct)
                {
                    messages.Add(new InfoMessage(Classification.ERROR,
                                                 Resource.GetString("S679"),
                                                 string.Format(Resource.GetString("S682"), Description, branch.Description, product.Brand)));
                }
            }
        }

        /// <summary>
        /// Called once per product/branch pair; addInfoMessage is triggered when no detail rule
        /// matches the grouped dimensions.
        /// </summary>
        private void checkDetailRules(ref List<MessageObject> messages, Product product, CPBranch branch)
        {
            // Scans RuleDetails for a detail that matches the pair on every grouped dimension and
            // returns at the first hit. Example with only products grouped: product P with branch
            // B passes as soon as any detail has Product == P, whatever its branch. If no detail
            // does, the loop ends and an error is recorded.
            bool sameProduct = false, sameBranch = false;

            foreach (EFTDetailRule detailRule in this.RuleDetails)
            {
                // The flags are reset for each detail, so a product match from one detail and a
                // branch match from another never add up to a pass.
                sameProduct = false;
                sameBranch = false;

                //compare branches							
                if (groupBranches == true && detailRule.CPBranch == branch)
                {
                    sameBranch = true;
                }
                //compare products
                if (groupProducts == true && detailRule.Product == product)
                {
                    sameProduct = true;
                }
                // A dimension that is not grouped counts as matching. With neither flag set, every
                // detail rule qualifies, and addInfoMessage adds nothing in that case.
                if ((groupProducts == false || sameProduct) && (groupBranches == false || sameBranch))
                {
                    return;
                }
            }

            addInfoMessage(ref messages, product, branch, false, false);
        }

        /// <summary>
        /// Runs the base checks, then adds one error if the rule covers no products and another if
        /// it covers no branches. Except for SingleSingle posting, every product/branch pair is
        /// then checked for a detail rule. For example, 2 products and 3 branches give 6 calls, and
        /// each call can add one message.
        /// </summary>
        public override void checkIntegrity(ref List<MessageObject> messages)
        {
            base.checkIntegrity(ref messages);
            if (products.Count == 0)
            {
                messages.Add(new InfoMessage(Classification.ERROR,
                                             Resource.GetString("S683"),
                                             string.Format(Resource.GetString("S685"), Description)));
            }

            if (cpBranches.Count == 0)
            {
                messages.Add(new InfoMessage(Classification.ERROR,
                                             Resource.GetString("S684"),
                                             string.Format(Resource.GetString("S686"), Description)));
            }

            if (this.Posting != PostingType.SingleSingle)
            {
                foreach (Product product in products)
                {
                    foreach (CPBranch branch in cpBranches.Values)
                    {
                        checkDetailRules(ref messages, product, branch);

                    }
                }
            }
        }

        /// <summary>
        /// Requires an exact match on both branch and product, compared with ==.
        /// </summary>
        public bool containsDetailRule(CPBranch branch, Product product)
        {
            foreach (EFTDetailRule dtlRule in this.RuleDetails)
            {
                if (dtlRule.CPBranch == branch && dtlRule.Product == product)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the first detail rule, in RuleDetails order, whose branch is the given one. A
        /// null product acts as a wildcard, so any product on that branch matches. Returns null
        /// when nothing fits.
        /// </summary>
        public EFTDetailRule getDetailRule(CPBranch branch, Product product)
        {
            foreach (EFTDetailRule dtlRule in this.RuleDetails)
            {
                if (dtlRule.CPBranch == branch && (dtlRule.Product == product || product == null))
                    return dtlRule;
            }
            return null;
        }

        /// <summary>
        /// Gets information about element 1 to 5 within corresponding detail rule
        /// </summary>
        public BookingRuleBasics getElementInfo(CPBranch branch, Product product, bool isSource)
        {
            // Source side: for MultiSingle posting, the MultiSingleRules entry whose first detail
            // rule Equals the matching detail supplies the values, and if no entry does, the
            // result stays an empty BookingRuleBasics. Other postings use the rule's own elements
            // and VAT settings. Destination side always reads the matching detail rule.
            BookingRuleBasics bookingRuleBasics = new BookingRuleBasics();
            // dtlRule is dereferenced on the MultiSingle source path and on the destination path,
            // so a detail for this branch and product must exist there.
            EFTDetailRule dtlRule = getDetailRule(branch, product);
            if (isSource)
            {
                if (this.Posting == PostingType.MultiSingle)
                {
                    foreach (BookingRuleBasics bookingRule in this.MultiSingleRules)
                    {
                        if (dtlRule.Equals(bookingRule.DetailRules[0]))
                        {
                            bookingRuleBasics.Element1 = bookingRule.Element1;
                            bookingRuleBasics.Element2 = bookingRule.Element2;
                            bookingRuleBasics.Element3 = bookingRule.Element3;
                            bookingRuleBasics.Element4 = bookingRule.Element4;
                            bookingRuleBasics.Element5 = bookingRule.Element5;
                            bookingRuleBasics.VATCode = bookingRule.VATCode;
                            bookingRuleBasics.VATExclusive = bookingRule.VATExclusive;
                            break;
                        }
                    }
                }
                else
                {
                    bookingRuleBasics.Element1 = this.Element1;
                    bookingRuleBasics.Element2 = this.Element2;
                    bookingRuleBasics.Element3 = this.Element3;
                    bookingRuleBasics.Element4 = this.Element4;
                    bookingRuleBasics.Element5 = this.Element5;
                    bookingRuleBasics.VATCode = this.VATCode;
                    bookingRuleBasics.VATExclusive = this.VATExclusive;
                }
            }
            else
            {
                bookingRuleBasics.Element1 = dtlRule.Element1;
                bookingRuleBasics.Element2 = dtlRule.Element2;
                bookingRuleBasics.Element3 = dtlRule.Element3;
                bookingRuleBasics.Element4 = dtlRule.Element4;
                bookingRuleBasics.Element5 = dtlRule.Element5;
                bookingRuleBasics.VATCode = dtlRule.VATCode;
                bookingRuleBasics.VATExclusive = dtlRule.VATExclusive;
            }
            return bookingRuleBasics;
        }

        /// <summary>
        /// Prepare booking rule for the transformation process. The transformaton
        /// engine immediately processes multisingle qproducts. According to the configuration
        /// settlement are mapped to a rule
        /// </summary>
        public void prepareForProcessing()
        {
            // Clears any map from an earlier run, so a rule that is not MultiSingle, or not
            // grouped, ends with null and configRuleBySettlement does nothing for it.
            ruleDetailKeys = null;

            if (this.Posting == PostingType.MultiSingle)
            {
                if (GroupBranches || GroupProducts)
                {
                    ruleDetailKeys = new Dictionary<string, int>();

                    for (int i = 0; i < MultiSingleRules.Count; i++)
                    {
                        // DetailRules[0] is read only after setRuleElements(i), so the key is
                        // taken from the first detail that this call leaves in place.
                        setRuleElements(i);

                        EFTDetailRule eftDetailRule = (EFTDetailRule)DetailRules[0];

                        // The key is a plain string join, with empty strings for a missing product
                        // or branch. Product 12 at location BR1 gives "12BR1", and product 12 with
                        // no branch gives "12". configRuleBySettlement builds the same shape from
                        // the grouped parts only.
                        string key = eftDetailRule.ProductId + eftDetailRule.LocationId;

                        // Dictionary.Add throws ArgumentException if two entries produce the same
                        // key.
                        ruleDetailKeys.Add(key, i);
                    }
                }
            }
        }

        /// <summary>
        /// Update rule elements according to the settlement e.g. update product and cp branch
        /// </summary>
        public void configRuleBySettlement(Settlement settlement)
        {
            // Works only after prepareForProcessing has built a non-empty map; otherwise the rule
            // keeps its current elements. A settlement for product 12 at BR1 builds "12BR1" with
            // both dimensions grouped, "12" with only products grouped, and "BR1" with only
            // branches grouped.
            if (ruleDetailKeys != null && ruleDetailKeys.Count > 0)
            {
                string key = String.Empty;

                if (GroupProducts)
                {
                    key = settlement.Product.ProductId.ToString();
                }
                if (GroupBranches)
                {
                    key += settlement.LocationId;
                }

                // An unknown key changes nothing, so the elements set by the last setRuleElements
                // call stay in effect.
                if (ruleDetailKeys.ContainsKey(key))
                {
                    setRuleElements(ruleDetailKeys[key]);
                }
            }
        }

        private void appendHTMLBranchs(StringBuilder html)
        {
            // Branches get their own list only when they are not grouped. Grouped branches already
            // appear in each row of the element tables.
            if (!GroupBranches)
            {
                html.AppendLine("<div class=header>" + Resource.GetString("S234") + "</div>");
                html.AppendLine("<table>");
                html.AppendLine("<tr><th>" + Resource.GetString("S190") + "</th><th>" + Resource.GetString("S235") + "</th></th><th>" + Resource.GetString("S237") + "</th></tr>");

                foreach (string loc in LocationIds)
                {
                    CPBranch cpBranch = FibuSyncConfiguration.Instance.OrganizationStructure.getCPBranch(loc);

                    html.AppendLine("<tr>");
                    html.AppendLine(string.Format("<td class=row1>{0}</td>", cpBranch.Caption));
                    html.AppendLine(string.Format("<td>{0}</td>", cpBranch.Street));
                    html.AppendLine(string.Format("<td>{0}</td>", cpBranch.City));
                    html.AppendLine("</tr>");
                }

                html.AppendLine("</table>");
            }
        }

        /// <summary>
        /// Mirrors appendHTMLBranchs for products: it is driven by ProductIds, and each product is
        /// resolved again through the product pool.
        /// </summary>
        private void appendHTMLProducts(StringBuilder html)
        {
            if (!GroupProducts)
            {
                html.AppendLine("<div class=header>" + Resource.GetString("S238") + "</div>");
                html.AppendLine("<table>");
                html.AppendLine("<tr><th>" + Resource.GetString("S090") + "</th><th>" + Resource.GetString("S223") + "</th></tr>");

                foreach (int productId in ProductIds)
                {
                    Product product = FibuSyncConfiguration.Instance.ProductPool.getProductById(productId);

                    html.AppendLine("<tr>");
                    html.AppendLine(string.Format("<td class=row1>{0}</td>", product.Brand));
                    html.AppendLine(string.Format("<td>{0}</td>", product.AcquirerName));
                    html.AppendLine("</tr>");
                }

                html.AppendLine("</table>");
            }
        }

        /// <summary>
        /// Renders one side of the posting as a table with one row per detail rule. isSource is
        /// true for the source side and false for the destination side.
        /// </summary>
        private void appendHTMLElements(StringBuilder html, bool isSource)
        {
            String header = String.Empty;
            String dc = Resource.GetString("S256");
            // The debit/credit label flips between the two sides. With DCFlag Credit, the source
            // gets S257 and the destination S256; with Debit, it is the reverse.
            if ((isSource && DCFlag == DCFlagType.Credit) || (!isSource && DCFlag == DCFlagType.Debit))
                dc = Resource.GetString("S257");

            // The header names the grouped dimensions and falls back to S942 or S943, by side,
            // when nothing is grouped.
            if (GroupBranches && GroupProducts)
                header = Resource.GetString("S203");
            else if (GroupBranches)
                header = Resource.GetString("S234");
            else if (GroupProducts)
                header = Resource.GetString("S238");
            else
                header = Resource.GetString(isSource ? "S942" : "S943");


            header = header + " (" + dc + ")";

            html.AppendLine("<div class=header>" + header + "</div>");
            html.AppendLine("<table><tr>");

            // Branch columns come before product columns, matching the order in which the cells
            // are written below.
            if (GroupBranches)
            {
                html.AppendLine("<th class=left>" + Resource.GetString("S090") + "</th><th class=left>" + Resource.GetString("S235") + "</th></th><th>" + Resource.GetString("S237") + "</th>");
            }
            if (GroupProducts)
            {
                html.AppendLine("<th class=left>" + Resource.GetString("S211") + "</th>");
            }

            html.AppendLine("<th class=left>" + Resource.GetString("S146") + "</th>");
            html.AppendLine("<th class=left>" + GetElementName(1) + "</th>");
            html.AppendLine("<th>" + Resource.GetString("S123") + "</th>");

            String element2Name = GetElementName(2);
            String element3Name = GetElementName(3);
            String element4Name = GetElementName(4);
            String element5Name = GetElementName(5);
    
            // Columns for elements 2 to 5 appear only when their configured name is non-empty. The
            // same names are tested again for each row, so header and cells stay aligned.
            if( element2Name.Length > 0)
            html.AppendLine("<th>" + GetElementName(2) + "</th>");

            if (element3Name.Length > 0)
                html.AppendLine("<th>" + GetElementName(3) + "</th>");

            if(element4Name.Length > 0)
                html.AppendLine("<th>" + GetElementName(4) + "</th>");

            if (element5Name.Length > 0)
                html.AppendLine("<th>" + GetElementName(5) + "</th>");

            html.AppendLine("</tr>");

            foreach (EFTDetailRule detailRule in RuleDetails)
            {
                html.AppendLine("<tr>");

                if (GroupBranches)
                {
                    html.AppendLine("<td>" + detailRule.CPBranch.Caption + "</td>");
                    html.AppendLine("<td>" + detailRule.CPBranch.Street + "</td>");
                    html.AppendLine("<td>" + detailRule.CPBranch.City + "</td>");
                }
                if (GroupProducts)
                {
                    html.AppendLine("<td>" + string.Format("{0} {1}", detailRule.Product.AcquirerName, detailRule.Product.Brand) + "</td>");
                }

                html.AppendLine("<td>" + detailRule.BookingText + "</td>");

                // Values come from getElementInfo with this detail's own branch and product. On
                // the source side of a MultiSingle rule, each row therefore shows the entry tied
                // to that detail.
                BookingRuleBasics bookingRuleBasics = getElementInfo(detailRule.CPBranch, detailRule.Product, isSource);

                if (bookingRuleBasics.Element1 != null)
                {
                    html.AppendLine("<td>" + bookingRuleBasics.Element1.Description + " (" + bookingRuleBasics.Element1.AccountNo + ")" + "</td>");
                }
                else
                {
                    html.AppendLine("<td>" + Resource.GetString("S263") + "</td>");
                }
                // The VAT cell is always written, left empty when VAT is not required, so the
                // column count matches the header.
                if (bookingRuleBasics.VATRequired)
                {
                    html.AppendLine(
                        string.Format("<td>{0} ({1}%, {2})</td>", bookingRuleBasics.VATCode.Code
                        , bookingRuleBasics.VATCode.Rate.ToString()
                        , bookingRuleBasics.VATExclusive ? Resource.GetString("S633") : Resource.GetString("S632")
                        ));
                }
                else
                {
                    html.AppendLine("<td></td>");
                }
                if (element2Name.Length > 0)
                    html.AppendLine("<td>" + bookingRuleBasics.Element2 + "</td>");

                if (element3Name.Length > 0)
                    html.AppendLine("<td>" + bookingRuleBasics.Element3 + "</td>");

                if (element4Name.Length > 0)
                    html.AppendLine("<td>" + bookingRuleBasics.Element4 + "</td>");

                if (element5Name.Length > 0)
                    html.AppendLine("<td>" + bookingRuleBasics.Element5 + "</td>");

                html.AppendLine("</tr>");
            }

            html.AppendLine("</table>");
        }

        /// <summary>
        /// Builds the full HTML for the rule: a settings table, element tables for both sides, then
        /// the branch and product lists for dimensions that are not grouped.
        /// </summary>
        public string GetHTMLOverview()
        {
            StringBuilder html = new StringBuilder();
            // The rule-type label defaults to S124, which is used when neither dimension is
            // grouped.
            String ruleType = Resource.GetString("S124");

            if (this.GroupBranches && this.GroupProducts)
            {
                ruleType = Resource.GetString("S125");
            }
            else if (this.GroupBranches && !this.GroupProducts)
            {
                ruleType = Resource.GetString("S126");
            }
            else if (!this.GroupBranches && this.GroupProducts)
            {
                ruleType = Resource.GetString("S127");
            }

            html.AppendLine("<div class=header>" + Resource.GetString("S129") + "</div>");
            html.AppendLine("<table>");
            html.AppendLine("<tr><td class=left>" + Resource.GetString("S130") + "</td><td>" + Description + "</td></tr>");

            if (Posting == PostingType.SingleSingle)
            {
                html.AppendLine("<tr><td class=left>" + Resource.GetString("S146") + "</td><td>" + BookingText + "</td></tr>");
            }
            html.AppendLine("<tr><td class=left>" + Resource.GetString("S131") + "</td><td>" + Resource.GetEnumString(this.EFTSource) + "</td></tr>");
            html.AppendLine("<tr><td class=left>" + Resource.GetString("S132") + "</td><td>" + Resource.GetEnumString(this.AmountSource) + "</td></tr>");

            // Consolidation and posting-date level are shown only when ConsolidationLevel is not
            // Transaction.
            if (this.ConsolidationLevel != ConsolidationLevel.Transaction)
            {
                html.AppendLine("<tr><td class=left>" + Resource.GetString("S1050") + "</td><td>" + Resource.GetEnumString(this.ConsolidationLevel) + "</td></tr>");
                html.AppendLine("<tr><td class=left>" + Resource.GetString("S1051") + "</td><td>" + Resource.GetEnumString(this.PostingDateLevel) + "</td></tr>");
            }

            html.AppendLine("<tr><td class=left>" + Resource.GetString("S133") + "</td><td>" + Resource.GetEnumString(this.Posting) + "</td></tr>");
            html.AppendLine("<tr><td class=left>" + Resource.GetString("S134") + "</td><td>" + FormattedCurrencies + "</td></tr>");
            html.AppendLine("<tr><td class=left>" + Resource.GetString("S147") + " </td><td>" + Resource.GetEnumString(this.DCFlag) + "</td></tr>");
            html.AppendLine("<tr><td class=left>" + Resource.GetString("S186") + " </td><td>" + (this.InverseAmount ? Resource.GetString("S168") : Resource.GetString("S169")) + "</td></tr>");

            if (VoucherNumber != null)
            {
                html.AppendLine("<tr><td class=left>" + Resource.GetString("S187") + "</td><td>" + VoucherNumber.Name + "</td></tr>");
            }

            if (ItemLabelRequired)
            {
                html.AppendLine("<tr><td class=left>" + Resource.GetString("S797") + "</td><td>" + itemLabel.Name + "</td></tr>");
            }

            html.AppendLine("<tr><td class=left>" + Resource.GetString("S135") + "</td><td>" + ruleType + "</td></tr>");
            html.AppendLine("</table>");


            // SingleSingle rules print two fixed tables: the source from this rule's own elements
            // and the destination from RuleDetails[0]. Such a rule therefore needs at least one
            // detail rule and non-null Element2 to Element5 values on both.
            if (Posting == PostingType.SingleSingle)
            {
                html.AppendLine("<div class=header>" + String.Format("{0} ({1})", Resource.GetString("S942"), Resource.GetString((DCFlag == DCFlagType.Debit) ? "S256" : "S257")) + "</div>");
                html.AppendLine("<table>");
                html.AppendLine("<tr><td class=left>" + GetElementName(1) + "</td><td>" + Element1.Description + " (" + Element1.AccountNo + ")</td></tr>");
                if (VATRequired)
                {
                    html.AppendLine(string.Format("<tr><td class=left>" + Resource.GetString("S123") + "</td><td>{0} ({1}%, {2})</td></tr>"
                        , VATCode.Code, VATCode.Rate.ToString(), VATExclusive ? Resource.GetString("S633") : Resource.GetString("S632")));
                }
                if (Element2.Length > 0)
                {
                    html.AppendLine("<tr><td class=left>" + GetElementName(2) + "</td><td>" + Element2 + "</td></tr>");
                }
                if (Element3.Length > 0)
                {
                    html.AppendLine("<tr><td class=left>" + GetElementName(3) + "</td><td>" + Element3 + "</td></tr>");
                }
                if (Element4.Length > 0)
                {
                    html.AppendLine("<tr><td class=left>" + GetElementName(4) + "</td><td>" + Element4 + "</td></tr>");
                }
                if (Element5.Length > 0)
                {
                    html.AppendLine("<tr><td class=left>" + GetElementName(5) + "</td><td>" + Element5 + "</td></tr>");
                }
                html.AppendLine("</table>");

                EFTDetailRule detailRule = (EFTDetailRule)RuleDetails[0];
                html.AppendLine("<div class=header>" + String.Format("{0} ({1})", Resource.GetString("S943"), Resource.GetString(DCFlag == DCFlagType.Credit ? "S256" : "S257")) + "</div>");
                html.AppendLine("<table>");
                html.AppendLine(string.Format("<tr><td class=left>" + GetElementName(1) + "</td><td>{0} ({1})</td></tr>"
                , detailRule.Element1.Description, detailRule.Element1.AccountNo));
                if (detailRule.VATRequired)
                {
                    html.AppendLine(string.Format("<tr><td class=left>" + Resource.GetString("S123") + "</td><td>{0} ({1}%, {2})</td></tr>"
                        , detailRule.VATCode.Code, detailRule.VATCode.Rate, detailRule.VATExclusive ? Resource.GetString("S633") : Resource.GetString("S632")));
                }
                if (detailRule.Element2.Length > 0)
                {
                    html.AppendLine("<tr><td class=left>" + GetElementName(2) + "</td><td>" + detailRule.Element2 + "</td></tr>");
                }
                if (detailRule.Element3.Length > 0)
                {
                    html.AppendLine("<tr><td class=left>" + GetElementName(3) + "</td><td>" + detailRule.Element3 + "</td></tr>");
                }
                if (detailRule.Element4.Length > 0)
                {
                    html.AppendLine("<tr><td class=left>" + GetElementName(4) + "</td><td>" + detailRule.Element4 + "</td></tr>");
                }
                if (detailRule.Element5.Length > 0)
                {
                    html.AppendLine("<tr><td class=left>" + GetElementName(5) + "</td><td>" + detailRule.Element5 + "</td></tr>");
                }
                html.AppendLine("<tr><td class=left>" + Resource.GetString("S422") + "</td><td>" + detailRule.BookingText + "</td></tr>");
                html.AppendLine("</table>");
            }
            else
            {
                appendHTMLElements(html, true);
                appendHTMLElements(html, false);
            }

            // These two lists render only for dimensions that are not grouped.
            appendHTMLBranchs(html);
            appendHTMLProducts(html);

            return html.ToString();
        }

        /// <summary>
        /// Orders rules by description using string.CompareTo, which is culture-sensitive.
        /// EFTBookingStructure.GetHTMLOverview sorts its list with this.
        /// </summary>
        public int CompareTo(EFTBookingRule bookingRule)
        {
            return this.description.CompareTo(bookingRule.description);
        }

    }
}
