/*
 * Extracts a fixed set of header labels from a result node whose HEADER attribute carries a
 * Base64-encoded UTF-8 XML document. MapResult first sets every label to empty, then decodes and
 * parses that document. It reads each label from an attribute of the DATA element under the
 * document's root, so any label whose attribute is missing stays empty.
 */
using System.Xml;
using System;

namespace Verifier.SymbolResult
{	
	public class DatasetDRAVEMEX
	{
		private string _descriptionlabel;
		private string _pricelabel;
		private string _offertypelabel;
		private string _conditionlabel;
		private string _additionaldesription1label;
		private string _additionaldesription2label;
		private string _additionaldesription3label;
		private string _validfromlabel;
		private string _validtolabel;
		

		public string DescriptionLabel
		{
			get{
				return _descriptionlabel;			
			}
		}
		public string PriceLabel
		{
			get{
				return _pricelabel;			
			}
		}
		public string OfferTypeLabel
		{
			get{
				return _offertypelabel;			
			}
		}
		public string ConditionLabel
		{
			get{
				return _conditionlabel;			
			}
		}
		public string AdditionalDesription1Label
		{
			get{
				return _additionaldesription1label;			
			}
		}
		public string AdditionalDesription2Label
		{
			get{
				return _additionaldesription2label;			
			}
		}
		public string AdditionalDesription3Label
		{
			get{
				return _additionaldesription3label;			
			}
		}
		public string ValidFromLabel
		{
			get{
				return _validfromlabel;			
			}
		}
		public string ValidToLabel
		{
			get{
				return _validtolabel;			
			}
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		private DatasetDRAVEMEX()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="xmlresult">The XML node</param>
		public DatasetDRAVEMEX(XmlNode xmlresult)
		{
			MapResult(xmlresult);
		}

        /// <summary>
        /// Resetting every label first means a second call on the same object keeps nothing from
        /// the previous node. A null node returns with all labels empty, and so do a missing
        /// HEADER, invalid Base64 or malformed XML, which end in the outer catch.
        /// </summary>
        public void MapResult(XmlNode xmlnode)
        {
			_descriptionlabel=string.Empty ;
			_pricelabel=string.Empty ;
			_offertypelabel=string.Empty ;
			_conditionlabel=string.Empty ;
			_additionaldesription1label=string.Empty ;
			_additionaldesription2label=string.Empty ;
			_additionaldesription3label=string.Empty ;
			_validfromlabel=string.Empty ;
			_validtolabel=string.Empty;

            if (xmlnode == null)
                return;
			
            try
            {
				XmlDocument xmldocheader = new XmlDocument();
				xmldocheader.LoadXml(System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(xmlnode.Attributes["HEADER"].Value)));
				// The indexer returns the first child element named DATA, or null; when it is
				// null, each attribute read below throws inside its own try and the labels stay
				// empty.
				XmlNode xmlnodeheader=xmldocheader.DocumentElement["DATA"];

                //Description
                try
                {
					// Each attribute has its own try, so one missing label does not stop the rest
					// from being read.
					_descriptionlabel=xmlnodeheader.Attributes[ "DESCRIPTION" ].Value ;
                }catch(Exception){
                
                }
				//Price
                try
                {
					_pricelabel=xmlnodeheader.Attributes[ "PRICE" ].Value ;
                }catch(Exception){
                
                }
                //OfferType
                try
                {
					_offertypelabel=xmlnodeheader.Attributes[ "OFFERTYPE" ].Value ;
                }catch(Exception){
                
                }
                //Condition
                try
                {
					_conditionlabel=xmlnodeheader.Attributes[ "CONDITION" ].Value ;
                }catch(Exception){
                
                }
				//AdditionalDecription1
                try
                {
					_additionaldesription1label=xmlnodeheader.Attributes[ "ADDITIONALDESC1" ].Value ;
                }
                catch (Exception)
                {

                }
				//AdditionalDecription2
                try
                {
					_additionaldesription2label=xmlnodeheader.Attributes[ "ADDITIONALDESC2" ].Value ;
                }
                catch (Exception)
                {

                }
				//AdditionalDecription3
                try
                {
					_additionaldesription3label=xmlnodeheader.Attributes[ "ADDITIONALDESC3" ].Value ;
                }
                catch (Exception)
                {

                }

				// Validity
                //ValidFrom
                try
                {
					_validfromlabel=xmlnodeheader.Attributes[ "VALIDFROM" ].Value ;
                }
                catch (Exception)
                {

                }
                //ValidTo
                try
                {
					_validtolabel=xmlnodeheader.Attributes[ "VALIDTO" ].Value ;
                }
                catch (Exception)
                {

                }
			}
            catch
            {
            }
        }
	}
}
