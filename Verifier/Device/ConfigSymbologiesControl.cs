using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using Ixberel.IO.Configuration;
using Verifier.SymbolResult;

namespace Verifier.Device
{
    
	/// <summary>
	/// Base control for configuring the symbologies of a scanner.
	/// </summary>
	internal class ConfigSymbologiesControl : UserControl
	{
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Get's or sets the array of available symbologies (symbologies are the decodable codes of the scanner)
        /// The array contains <see cref="Verifier.SymbolResult.Symbologies"/> values
        /// </summary>
        public ArrayList AvailableSymbologies
        {
            get
            {
                // The getter hands out the live list. Changes made through it trigger no
                // SelectedOrderChanged.
                return this._symbologiesAvailable;
            }
            set
            {
                // Clear runs before AddRange, so assigning the very list this getter returns
                // leaves it empty. A null value also empties it.
                this._symbologiesAvailable.Clear();
                if (value != null)
                {
                    this._symbologiesAvailable.AddRange(value); 
                    // Stripping runs on every assignment, after the copy. The code groups are
                    // built separately in SetCodeGroup and are not refreshed here.
                    this.RemoveDuplicateSymbologies();
                }
            }
        }

        /// <summary>
        /// Get's or sets the arraylist of symbologies, to be used in 'Single' mode
        /// </summary>
        public ArrayList SingleSymbologies
        {
            get
            {
                return this._symbologiesSingle; 
            }
            set
            {
                // Null, or the list's own instance, leaves it empty, as in AvailableSymbologies.
                // Unlike the Automatic setter, this one calls SelectedOrderChanged.
                this._symbologiesSingle.Clear();
                if (value != null) 
                    this._symbologiesSingle.AddRange(value);
                
                this.SelectedOrderChanged();
            }
        }

        /// <summary>
        /// Get's or sets the arraylist of symbologies, to be used in 'Custom' mode
        /// </summary>
        public ArrayList CustomSymbologies
        {
            get
            {
                return this._symbologiesCustom; 
            }
            set
            {
                this._symbologiesCustom.Clear();
                if (value != null)
                    this._symbologiesCustom.AddRange(value);

                this.SelectedOrderChanged();
            }
        }

        /// <summary>
        /// Get's or sets the arraylist of symbologies, to be used in 'Automatic' mode
        /// </summary>
        public ArrayList AutomaticSymbologies
        {
            get
            {
                return this._symbologiesAutomatic; 
            }
            set
            {
                this._symbologiesAutomatic.Clear();
                // Unlike the Single and Custom setters, this setter does not call
                // SelectedOrderChanged.
                if (value != null)
                    this._symbologiesAutomatic.AddRange(value);
            }
        }

        /// <summary>
        /// Get's or sets the selected order mode <see cref="SymbologyMatchOrder"/>
        /// </summary>
        public SymbologyMatchOrder OrderSelected
        {
            get 
            {
                return this._orderselected; 
            }
            set
            {
                // SelectedOrderChanged runs on every assignment, even when the value is unchanged.
                this._orderselected = value;
                this.SelectedOrderChanged();
            }
        }

        /// <summary>
        /// Get's or sets all sorted symbologies list, a list of symbolgoies contains all elements of SymbologiesAllSorted
        /// </summary>
        public ArrayList AllSortedSymbologies
        {
            get
            {
                return _symbologiesAllSorted;
            }
            set
            {
                // This list is the reference order for InsertSymblologyInSymbologiesList.
                // Replacing it does not re-sort lists that were already sorted.
                this._symbologiesAllSorted.Clear();
                if (value != null)
                    this._symbologiesAllSorted.AddRange(value);
            }
        }

        /// <summary>
        /// The selected symbologies have changed
        /// </summary>
        public event SymbologyHandler SymbologySelected;

        /// <summary>
        /// Occures when the selected symbologies have changed
        /// </summary>
        /// <param name="e">The symbologieevent</param>
        protected virtual void OnSymbologySelected(SymbologyEventArgs e)
        {
            // With no subscribers the event field is null, so raising the event is skipped.
            if (this.SymbologySelected != null)
                this.SymbologySelected(this, e);
        }

        /// <summary>
        /// Initializes a new instance of ConfigSymbologiesControl
        /// </summary>
		public ConfigSymbologiesControl()
		{
            // This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// These lists are created after InitializeComponent. The code-group lists stay null
			// until SetCodeGroup runs.
			this._symbologiesAvailable = new ArrayList(10);            
            this._symbologiesSingle = new ArrayList(10);
            this._symbologiesCustom = new ArrayList(10);
            this._symbologiesAutomatic = new ArrayList(10);
            // DestOrder is the initial mode. The field is set directly, bypassing the setter, so
            // SelectedOrderChanged is not called during construction.
            this._orderselected = SymbologyMatchOrder.Custom;
            this._symbologiesAllSorted = new ArrayList(10);
            this._sortedavailablesymbologies = new ArrayList(10);
		}

		#region Component Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are disposed only on an explicit Dispose, not on the finalizer path. The
			// base call always runs.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region codegroup
        /// <summary>
        /// Get a list of codegroups needed for arranging the symbologies
        /// </summary>
        protected ArrayList _codegroups;
        /// <summary>
        /// Get a list of EAN-UPC codes which the scanner can decode
        /// </summary>
        protected ArrayList _codegroupEANUPC;
        /// <summary>
        /// Get a list of 2of5 codes which the scanner can decode
        /// </summary>
        protected ArrayList _codegroup2OF5;
        /// <summary>
        /// Get a list of 39 codes which the scanner can decode
        /// </summary>
        protected ArrayList _codegroup39;
        /// <summary>
        /// Get a list of 93 codes which the scanner can decode
        /// </summary>
        protected ArrayList _codegroup93;
        /// <summary>
        /// Get a list of 'Binary' codes which the scanner can decode
        /// </summary>
        protected ArrayList _codegroupBinary;
        /// <summary>
        /// Get a list of 'Pharmacode' codes which the scanner can decode
        /// </summary>
        protected ArrayList _codegroupPharma;
        /// <summary>
        /// Get a list of 'Codabar' codes which the scanner can decode
        /// </summary>
        protected ArrayList _codegroupCodaBar;
        /// <summary>
        /// Get a list of 11 codes which the scanner can decode
        /// </summary>
        protected ArrayList _codegroup11;
        /// <summary>
        /// Get a list of 13 codes which the scanner can decode
        /// </summary>
        protected ArrayList _codegroup13;
        /// <summary>
        /// Get a list of 128 codes which the scanner can decode
        /// </summary>
        protected ArrayList _codegroup128;
        /// <summary>
        /// Get a list of EAN128 codes which the scanner can decode
        /// </summary>
        protected ArrayList _codegroupEAN128;
        /// <summary>
        /// Get a list of RSS codes which the scanner can decode
        /// </summary>
        protected ArrayList _codegroupRSS;
        /// <summary>
        /// Get a list of DataMatrix codes which the scanner can decode
        /// </summary>
        protected ArrayList _codegroupDatamatrix;
        /// <summary>
        /// Get a list of PDF417 codes which the scanner can decode
        /// </summary>
        protected ArrayList _codegroupPDF417;
        /// <summary>
        /// Get a list of CompositeG codes which the scanner can decode
        /// </summary>
        protected ArrayList _codegroupComposite;
        /// <summary>
        /// Get a list of DotCode codes which the scanner can decode
        /// </summary>
        protected ArrayList _codegroupDotCode;
        /// <summary>
        /// Get a list of HanXin codes which the scanner can decode
        /// </summary>
        protected ArrayList _codegroupHanXin;
        /// <summary>
        /// Get a list of QR codes which the scanner can decode
        /// </summary>
        protected ArrayList _codegroupQR;
        /// <summary>
        /// Get a list of Aztec codes which the scanner can decode
        /// </summary>
        protected ArrayList _codegroupAztec;
        /// <summary>
        /// Get a list of GS1 DataMatrix codes which the scanner can decode
        /// </summary>
        protected ArrayList _codegroupGS1Datamatrix;
        /// <summary>
        /// Get a list of GS1 QR codes which the scanner can decode
        /// </summary>
        protected ArrayList _codegroupGS1QR;
        /// <summary>
        /// Get a list of 'Structure' codes which the scanner can decode
        /// </summary>
        protected ArrayList _codegroupStructure;
        /// <summary>
        /// Get a list of Unknown codes which the scanner can decode
        /// </summary>
        protected ArrayList _codegroupUnknown;
        /// <summary>
        /// Get a list of Measure and Programs which the scanner can decode
        /// </summary>
        protected ArrayList _codegroupMeasureProgram;
        #endregion

        #region symbologies and more
        /// <summary>
        /// Get a list of available symbologies
        /// </summary>
        protected ArrayList _symbologiesAvailable;
        /// <summary>
        /// Get a list of symbologies for single mode. Each element of the
        /// ArrayList is a SymbologyAndOrdernumber object
        /// </summary>
        protected ArrayList _symbologiesSingle;
        /// <summary>
        /// Get a list of symbologies for custom mode. Each element of the
        /// ArrayList is a SymbologyAndOrdernumber object
        /// </summary>
        protected ArrayList _symbologiesCustom;
        /// <summary>
        /// Get a list of symbologies for automatic mode. Each element of the
        /// ArrayList is a SymbologyAndOrdernumber object
        /// </summary>
        protected ArrayList _symbologiesAutomatic;
        /// <summary>
        /// Get selected result order 
        /// </summary>
        protected SymbologyMatchOrder _orderselected;
        /// <summary>
        /// Get or sets the sorted list of available symbologies
        /// </summary>
        protected ArrayList _sortedavailablesymbologies;
        /// <summary>
        /// Get a list of all sorted symbologies
        /// </summary>
        protected ArrayList _symbologiesAllSorted;

        /// <summary>
        /// Pairs a symbology with its order number. bubble_sort orders arrays of these by
        /// Ordernumber, ascending.
        /// </summary>
        protected class SymbologyAndOrdernumber
        {
            private Symbologies _symbology;
            /// <summary>
            /// Gets or sets the symbology
            /// </summary>
            public Symbologies Symbology
            {
                get { return _symbology; }
                set { _symbology = value; }
            }

            private int _ordernumber;
            /// <summary>
            /// Gets or set the order number
            /// </summary>
            public int Ordernumber
            {
                get { return _ordernumber; }
                set { _ordernumber = value; }
            }

            /// <summary>
            /// Initializes a new instance of SymbologyAndOrdernumber
            /// </summary>
            public SymbologyAndOrdernumber(Symbologies symbology, int ordernumber)
            {
                this._symbology = symbology;
                this._ordernumber = ordernumber;
            }
        }
        #endregion

        /// <summary>
        /// identifies the correct codegroup
        /// </summary>
        /// <param name="codesymbology">codesymbologie</param>
        private void CodeGroupfromCodeType(Symbologies codesymbology)     
     	{
			switch(codesymbology)
			{
				case Symbologies.ApertureMeasure:
				case Symbologies.MeasurementProgram:
					// Each symbology falls into exactly one group, and Contains keeps it there at
					// most once. A null group list means SetCodeGroup has not run, and the type is
					// skipped rather than added.
					if(this._codegroupMeasureProgram == null || this._codegroupMeasureProgram.Contains(codesymbology))
						return;
					this._codegroupMeasureProgram.Add(codesymbology);
				break;
				case Symbologies.Code_EAN13:
				case Symbologies.Code_EAN13AddOn2:
				case Symbologies.Code_EAN13AddOn5:
				case Symbologies.Code_EAN8:
				case Symbologies.Code_UPCA:
				case Symbologies.Code_UPCA_AddOn2:
				case Symbologies.Code_UPCA_AddOn5:
				case Symbologies.Code_UPCE:
				case Symbologies.Code_UPCE_AddOn2:
				case Symbologies.Code_UPCE_AddOn5:
				case Symbologies.Upce1Barcode:
				case Symbologies.Upce1WithAdd2:
				case Symbologies.Upce1WithAdd5:
				case Symbologies.UpceandBarcode:
					if(this._codegroupEANUPC == null || this._codegroupEANUPC.Contains(codesymbology))
						return;
					this._codegroupEANUPC.Add(codesymbology);
				break;
				case Symbologies.Interleaved2of5BarcodeWithDisplayChecksum:
				case Symbologies.Interleaved2of5BarcodeChecksum:
				case Symbologies.Code_2of5_INT:
				case Symbologies.Interleaved2of5BarcodeWithoutChecksum:
				case Symbologies.Interleaved2of5BarcodeWithChecksum:
				case Symbologies.Code_2of5_5BAR_IND:
				case Symbologies.Code_2of5_3BAR_MATRIX:
				case Symbologies.IndustrialRight2of5:
				case Symbologies.Code_2of5_3BAR_VELRARA:
				case Symbologies.Interleaved2of5UKchecksum:
				case Symbologies.Interleaved2of5USD17Checksum:
				case Symbologies.Interleaved2of5USD18Checksum:
				case Symbologies.Italianpost2of5:
					if(this._codegroup2OF5 == null || this._codegroup2OF5.Contains(codesymbology))
						return;
					this._codegroup2OF5.Add(codesymbology);
				break;
				case Symbologies.Code_39:
				case Symbologies.Code39BarcodeWithChecksum:
				case Symbologies.Code39BarcodeWithoutChecksum:
				case Symbologies.Code39TrioptikBarcode:
				case Symbologies.Code_32:
				case Symbologies.Hibc39Barcode:
				case Symbologies.Code39LooseChecksum:
				case Symbologies.Tlc39Barcode:
					if(this._codegroup39 == null || this._codegroup39.Contains(codesymbology))
						return;
					this._codegroup39.Add(codesymbology);
				break;
				case Symbologies.Code_93:
					if(this._codegroup93 == null || this._codegroup93.Contains(codesymbology))
						return;
					this._codegroup93.Add(codesymbology);
				break;
				case Symbologies.Code_BINAER:
				case Symbologies.BinaryInverted:
				case Symbologies.ScancodeBarcode:
				case Symbologies.NeutralBarcode:
					if(this._codegroupBinary == null || this._codegroupBinary.Contains(codesymbology))
						return;
					this._codegroupBinary.Add(codesymbology);
				break;
				case Symbologies.Code_PHARMA:
				case Symbologies.PharmacodeTwoTrack:
					if(this._codegroupPharma == null || this._codegroupPharma.Contains(codesymbology))
						return;
					this._codegroupPharma.Add(codesymbology);
				break;
				case Symbologies.Code_CODABAR:
				case Symbologies.CodaBarBarcodeWithChecksum:
					if(this._codegroupCodaBar == null || this._codegroupCodaBar.Contains(codesymbology))
						return;
					this._codegroupCodaBar.Add(codesymbology);
				break;
				case Symbologies.Code_11:
					if(this._codegroup11 == null || this._codegroup11.Contains(codesymbology))
						return;
					this._codegroup11.Add(codesymbology);
				break;
				case Symbologies.Code_13:
					if(this._codegroup13 == null || this._codegroup13.Contains(codesymbology))
						return;
					this._codegroup13.Add(codesymbology);
				break;
				case Symbologies.Code128SubsetA:
				case Symbologies.Code128SubsetB:
				case Symbologies.Code_128:
				case Symbologies.Code128SubsetC:
				case Symbologies.Hibc128Barcode:
				case Symbologies.Isbt128:
					if(this._codegroup128 == null || this._codegroup128.Contains(codesymbology))
						return;
					this._codegroup128.Add(codesymbology);
				break;
				case Symbologies.Code_EAN128:
				case Symbologies.Ean128Standard:
				case Symbologies.Ean128ApplF:
				case Symbologies.Ean128ApplFFinal:
				case Symbologies.Ean128EccElements:
					if(this._codegroupEAN128 == null || this._codegroupEAN128.Contains(codesymbology))
						return;
					this._codegroupEAN128.Add(codesymbology);
				break;
				case Symbologies.Code_RSS14:
				case Symbologies.Code_RSSLimited:
				case Symbologies.Code_RSSExpanded:
				case Symbologies.Code_RSS14_Stacked:
				case Symbologies.Gs1Databar14StackedOmnidirectional:
					if(this._codegroupRSS == null || this._codegroupRSS.Contains(codesymbology))
						return;
					this._codegroupRSS.Add(codesymbology);
				break;
				case Symbologies.Code_PDF417:
					if(this._codegroupPDF417 == null || this._codegroupPDF417.Contains(codesymbology))
						return;
					this._codegroupPDF417.Add(codesymbology);
				break;
				case Symbologies.Code_Composite:
					if(this._codegroupComposite == null || this._codegroupComposite.Contains(codesymbology))
						return;
					this._codegroupComposite.Add(codesymbology);
				break;
				case Symbologies.Code_Datamatrix_ECC200:
				case Symbologies.SmartReadDataMatrix:
				case Symbologies.Code_PostDatamatrix:
					if(this._codegroupDatamatrix == null || this._codegroupDatamatrix.Contains(codesymbology))
						return;
					this._codegroupDatamatrix.Add(codesymbology);
				break;
				case Symbologies.Code_GS1_Datamatrix_ECC200:
				case Symbologies.Gs1DatamatrixBarcode:
				case Symbologies.Gs1SmartReadDatamatrix:
					if(this._codegroupGS1Datamatrix == null || this._codegroupGS1Datamatrix.Contains(codesymbology))
						return;
					this._codegroupGS1Datamatrix.Add(codesymbology);
				break;
				case Symbologies.Code_QR:
					if(this._codegroupQR == null || this._codegroupQR.Contains(codesymbology))
						return;
					this._codegroupQR.Add(codesymbology);
				break;
				case Symbologies.Code_GS1_QR:
					if(this._codegroupGS1QR == null || this._codegroupGS1QR.Contains(codesymbology))
						return;
					this._codegroupGS1QR.Add(codesymbology);
				break;
				case Symbologies.Code_Aztec:
					if(this._codegroupAztec == null || this._codegroupAztec.Contains(codesymbology))
						return;
					this._codegroupAztec.Add(codesymbology);
				break;
				case Symbologies.Code_HanXin:
					if(this._codegroupHanXin == null || this._codegroupHanXin.Contains(codesymbology))
						return;
					this._codegroupHanXin.Add(codesymbology);
				break;
				case Symbologies.Code_DotCode:
					if(this._codegroupDotCode == null || this._codegroupDotCode.Contains(codesymbology))
						return;
					this._codegroupDotCode.Add(codesymbology);
				break;
				// Any symbology not named above is collected as unknown rather than dropped.
				default:
					if(this._codegroupUnknown == null || this._codegroupUnknown.Contains(codesymbology))
						return;
					this._codegroupUnknown.Add(codesymbology);
				break;
			}
		}

		/// <summary>
		/// Removes duplicate symbologies
		/// </summary>
        protected void RemoveDuplicateSymbologies()
        {
            // The add-on variants and the UPC-E1 and UPCE-and types are dropped, while
            // Ean13Barcode, Ean8Barcode, UpcaBarcode and Upce0Barcode stay. ArrayList.Remove drops
            // only the first match, so a type passed in twice keeps one copy.
            this._symbologiesAvailable.Remove(Symbologies.Code_EAN13AddOn2);
            this._symbologiesAvailable.Remove(Symbologies.Code_EAN13AddOn5);
            this._symbologiesAvailable.Remove(Symbologies.Code_UPCA_AddOn2);
            this._symbologiesAvailable.Remove(Symbologies.Code_UPCA_AddOn5);
            this._symbologiesAvailable.Remove(Symbologies.Code_UPCE_AddOn2);
            this._symbologiesAvailable.Remove(Symbologies.Code_UPCE_AddOn5);
            this._symbologiesAvailable.Remove(Symbologies.UpceandBarcode);
            this._symbologiesAvailable.Remove(Symbologies.Upce1Barcode);
            this._symbologiesAvailable.Remove(Symbologies.Upce1WithAdd2);
            this._symbologiesAvailable.Remove(Symbologies.Upce1WithAdd5);

            bool isdeveloperversion = false;
            // A non-null permission node counts as granted. Any exception while reading it is
            // swallowed and leaves the flag false.
            try { isdeveloperversion = !(Configuration.User.PermissionNode["DEVELOPER"] == null); }
            catch { }
            bool issupporttestversion = false;
            try { issupporttestversion = !(Configuration.User.PermissionNode["SUPPORTTEST"] == null); }
            catch { }
            // Xcode stays available only when both the DEVELOPER and the SUPPORTTEST permission
            // nodes are present. If either is missing, or reading it threw, Xcode is removed.
            if (!isdeveloperversion || !issupporttestversion)
                this._symbologiesAvailable.Remove(Symbologies.ApertureMeasure);            
        }

        /// <summary>
        /// Sorts the available symbologies into columns for displaying
        /// </summary>
        protected void SortingAvailableSymbologies()
        {
            // With nothing available, the previous sorted list is left as it was, not cleared.
            if (this._symbologiesAvailable.Count > 0)
            {
                this._sortedavailablesymbologies.Clear();

                // The first entry seeds the list, because each later insert places a symbology
                // relative to the entries already there.
                this._sortedavailablesymbologies.Add(this._symbologiesAvailable[0]);
                for (int i = 1; i < this._symbologiesAvailable.Count; i++)
                    this.InsertSymblologyInSymbologiesList((Symbologies)this._symbologiesAvailable[i], ref this._sortedavailablesymbologies);
            }
        }

        /// <summary>
        /// Sorts the active symbologies (single, custom, automatic) into columns for displaying
        /// </summary>
        protected void SortingActiveSymbologies()
        {
            // One scratch list serves both modes and is cleared before each use.
            ArrayList trimmelifo = new ArrayList();

            // trimme liste
            if (this._symbologiesCustom.Count > 0)
            {
                trimmelifo.Clear();
                trimmelifo.Add(this._symbologiesCustom[0]);
                // Every element after the first is cast to Symbologies, so both lists must hold
                // Symbologies values. The Single list is not sorted here.
                for (int i = 1; i < this._symbologiesCustom.Count; i++)
                    this.InsertSymblologyInSymbologiesList((Symbologies)this._symbologiesCustom[i], ref trimmelifo);

                // Each insert adds exactly one entry, so the scratch list ends with the same
                // count. Copying back by index keeps the original ArrayList instance that the
                // property getter hands out.
                for (int i = 0; i < this._symbologiesCustom.Count; i++)
                    this._symbologiesCustom[i] = trimmelifo[i];
            }

            // trimme liste
            if (this._symbologiesAutomatic.Count > 0)
            {
                trimmelifo.Clear();
                trimmelifo.Add(this._symbologiesAutomatic[0]);
                for (int i = 1; i < this._symbologiesAutomatic.Count; i++)
                    this.InsertSymblologyInSymbologiesList((Symbologies)this._symbologiesAutomatic[i], ref trimmelifo);

                for (int i = 0; i < this._symbologiesAutomatic.Count; i++)
                    this._symbologiesAutomatic[i] = trimmelifo[i];
            }
        }

        /// <summary>
        /// Inserts a symbology into the given list, sorted by the order of all symbologies
        /// </summary>
        /// <param name="symbology">The symbology to insert</param>
        /// <param name="symbologies">The list to insert into</param>
        protected void InsertSymblologyInSymbologiesList(Symbologies symbology, ref ArrayList symbologies)
        {
            int i_pos = this._symbologiesAllSorted.IndexOf(symbology);
            int i_symOrigSize = symbologies.Count;
            for (int j = 0; j < symbologies.Count; j++)
            {
                int j_pos = this._symbologiesAllSorted.IndexOf(symbologies[j]);
                // Entries missing from the reference order (j_pos of -1) are stepped over. The new
                // symbology goes before the first entry ranked strictly after it, so equal ranks
                // keep their arrival order. With reference order A,B,C,D and list A,D, inserting C
                // gives i_pos 2: it passes A (0) and goes in front of D (3), giving A,C,D. A
                // symbology missing from the reference order has i_pos -1 and lands before the
                // first ranked entry.
                if (j_pos >= 0 && i_pos < j_pos)
                {
                    symbologies.Insert(j, symbology);
                    break;
                }
            }
            // The count grows only if the loop inserted. An unchanged count means the symbology
            // ranks after every entry and belongs at the end.
            if (symbologies.Count == i_symOrigSize) // couldn't find a spot to insert.  Just add it on the end.
                symbologies.Add(symbology);
        }

        /// <summary>
        /// Get a list of not selectable symbologies for single mode
        /// </summary>
        /// <param name="symbology">Symbologies</param>
        /// <returns>Symbologielist</returns>
        protected ArrayList ExclusiveRules(Symbologies symbology)
        {
            // Every result starts with XmateBarcode and Xcode, so every other symbology excludes
            // both.
            ArrayList liste = new ArrayList(10);
            liste.Add(Symbologies.MeasurementProgram);
            liste.Add(Symbologies.ApertureMeasure);
 
            // Cases not listed here return only the two base entries. These include the EAN/UPC
            // types, QR, Aztec, DotCode, HanXin, Code128SubsetC and the four Interleaved 2of5
            // checksum variants.
            switch (symbology)
            {
                case Symbologies.Code_2of5_INT:
                case Symbologies.Code_2of5_5BAR_IND:
                case Symbologies.Code_2of5_3BAR_MATRIX:
                case Symbologies.IndustrialRight2of5:
                case Symbologies.Code_2of5_3BAR_VELRARA:
                case Symbologies.Interleaved2of5UKchecksum:
                case Symbologies.Interleaved2of5USD17Checksum:
                case Symbologies.Interleaved2of5USD18Checksum:
                case Symbologies.Italianpost2of5:
                    // The group lists are read without null checks. SetCodeGroup has to have run
                    // first, or this throws a NullReferenceException.
                    for (int i = 0; i < this._codegroup2OF5.Count; i++)
                        liste.Add(this._codegroup2OF5[i]);
                    // Each group list holds a type at most once, so this single Remove takes the
                    // chosen symbology fully out of the result.
                    liste.Remove(symbology);
                    // The four Interleaved 2of5 checksum variants are taken back out, so they stay
                    // selectable alongside any other 2of5 type.
                    liste.Remove(Symbologies.Interleaved2of5BarcodeWithChecksum);
                    liste.Remove(Symbologies.Interleaved2of5BarcodeWithoutChecksum);
                    liste.Remove(Symbologies.Interleaved2of5BarcodeWithDisplayChecksum);
                    liste.Remove(Symbologies.Interleaved2of5BarcodeChecksum);
                    break;
                case Symbologies.Code_39:
                case Symbologies.Code39BarcodeWithChecksum:
                case Symbologies.Code39BarcodeWithoutChecksum:
                case Symbologies.Code39TrioptikBarcode:
                case Symbologies.Code_32:
                case Symbologies.Hibc39Barcode:
                case Symbologies.Code39LooseChecksum:
                case Symbologies.Tlc39Barcode:
                    for (int i = 0; i < this._codegroup39.Count; i++)
                        liste.Add(this._codegroup39[i]);
                    liste.Remove(symbology);
                    break;
                case Symbologies.Code_93:
                    for (int i = 0; i < this._codegroup93.Count; i++)
                        liste.Add(this._codegroup93[i]);
                    liste.Remove(symbology);
                    break;
                case Symbologies.Code_BINAER:
                case Symbologies.BinaryInverted:
                case Symbologies.ScancodeBarcode:
                case Symbologies.NeutralBarcode:
                    for (int i = 0; i < this._codegroupBinary.Count; i++)
                        liste.Add(this._codegroupBinary[i]);
                    liste.Remove(symbology);
                    break;
                // Choosing Xcode or XmateBarcode excludes every other available symbology,
                // including the other one of this pair when it is available.
                case Symbologies.ApertureMeasure:
                case Symbologies.MeasurementProgram:
                    liste.Remove(Symbologies.MeasurementProgram);
                    liste.Remove(Symbologies.ApertureMeasure);
                    for (int i = 0; i < this._symbologiesAvailable.Count; i++)
                        liste.Add(this._symbologiesAvailable[i]);
                    liste.Remove(symbology);
                    break;
                case Symbologies.Code_CODABAR:
                case Symbologies.CodaBarBarcodeWithChecksum:
                    for (int i = 0; i < this._codegroupCodaBar.Count; i++)
                        liste.Add(this._codegroupCodaBar[i]);
                    liste.Remove(symbology);
                    break;
		        case Symbologies.Code_11:
                    for (int i = 0; i < this._codegroup11.Count; i++)
                        liste.Add(this._codegroup11[i]);
                    liste.Remove(symbology);
                    break;
                case Symbologies.Code_13:
                    for (int i = 0; i < this._codegroup13.Count; i++)
                        liste.Add(this._codegroup13[i]);
                    liste.Remove(symbology);
                    break;
                case Symbologies.Code128SubsetA:
                case Symbologies.Code128SubsetB:
                case Symbologies.Hibc128Barcode:
                case Symbologies.Isbt128:
                    for (int i = 0; i < this._codegroup128.Count; i++)
                        liste.Add(this._codegroup128[i]);
                    liste.Remove(symbology);
                    break;
                // Plain Code128 also excludes the whole EAN128 group. UccEan128Barcode and the
                // Ean128 variants exclude Code128Barcode in turn, so the rule holds in both
                // directions.
                case Symbologies.Code_128:
                    for (int i = 0; i < this._codegroup128.Count; i++)
                        liste.Add(this._codegroup128[i]);
                    for (int i = 0; i < this._codegroupEAN128.Count; i++)
                        liste.Add(this._codegroupEAN128[i]);
                    liste.Remove(symbology);
                    break;
                case Symbologies.Code_EAN128:
                    for (int i = 0; i < this._codegroupEAN128.Count; i++)
                        liste.Add(this._codegroupEAN128[i]);
                    liste.Add(Symbologies.Code_128);
                    liste.Remove(symbology);
                    break;
                // These four also exclude Composite, matching the Composite case below.
                // UccEan128Barcode does not exclude Composite.
                case Symbologies.Ean128Standard:
                case Symbologies.Ean128ApplF:
                case Symbologies.Ean128ApplFFinal:
                case Symbologies.Ean128EccElements:
                    for (int i = 0; i < this._codegroupEAN128.Count; i++)
                        liste.Add(this._codegroupEAN128[i]);
                    liste.Add(Symbologies.Code_128);
                    liste.Add(Symbologies.Code_Composite);
                    liste.Remove(symbology);
                    break;
                // These pairs are added whether or not the scanner offers them. The group-based
                // cases, by contrast, list only available types.
                case Symbologies.Code_RSSLimited:
                case Symbologies.Gs1Databar14StackedOmnidirectional:
                    liste.Add(Symbologies.Code_RSSLimited);
                    liste.Add(Symbologies.Gs1Databar14StackedOmnidirectional);
                    liste.Remove(symbology);
                    break;
                case Symbologies.Code_RSS14:
                case Symbologies.Code_RSS14_Stacked:
                    liste.Add(Symbologies.Code_RSS14);
                    liste.Add(Symbologies.Code_RSS14_Stacked);
                    liste.Remove(symbology);
                    break;
                case Symbologies.Code_Composite:
                    liste.Add(Symbologies.Ean128ApplF);
                    liste.Add(Symbologies.Ean128Standard);
                    liste.Add(Symbologies.Ean128ApplFFinal);
                    liste.Add(Symbologies.Ean128EccElements);
                    liste.Remove(symbology);
                    break;
                // The base list never contains Pdf417, so this Remove has no effect and the result
                // equals the base list.
                case Symbologies.Code_PDF417:
                    liste.Remove(symbology);
                    break;
                case Symbologies.Code_Datamatrix_ECC200:
                case Symbologies.SmartReadDataMatrix:
                case Symbologies.Code_PostDatamatrix:
                    for (int i = 0; i < this._codegroupDatamatrix.Count; i++)
                        liste.Add(this._codegroupDatamatrix[i]);
                    liste.Remove(symbology);
                    break;
                case Symbologies.Code_GS1_Datamatrix_ECC200:
                case Symbologies.Gs1DatamatrixBarcode:
                case Symbologies.Gs1SmartReadDatamatrix:
                    for (int i = 0; i < this._codegroupGS1Datamatrix.Count; i++)
                        liste.Add(this._codegroupGS1Datamatrix[i]);
                    liste.Remove(symbology);
                    break;
                case Symbologies.Code_GS1_QR:
                    for (int i = 0; i < this._codegroupGS1QR.Count; i++)
                        liste.Add(this._codegroupGS1QR[i]);
                    liste.Remove(symbology);
                    break;                   
            }
            return liste;
        }

        /// <summary>
        /// Set arraylist codegroup
        /// </summary>
        protected void SetCodeGroup()
        {
            // All lists are recreated on each call. Calling again after AvailableSymbologies
            // changes therefore regroups from scratch instead of adding to the old contents.
            this._codegroupEANUPC = new ArrayList(10);
			this._codegroup2OF5 = new ArrayList(10);
			this._codegroup39 = new ArrayList(10);
			this._codegroup93 = new ArrayList(10);
			this._codegroupBinary = new ArrayList(10);
			this._codegroupPharma = new ArrayList(10);
			this._codegroupCodaBar = new ArrayList(10);
			this._codegroup11 = new ArrayList(10);
			this._codegroup13 = new ArrayList(10);
			this._codegroup128 = new ArrayList(10);
			this._codegroupEAN128 = new ArrayList(10);
			this._codegroupRSS = new ArrayList(10);
			this._codegroupPDF417 = new ArrayList(10);
			this._codegroupComposite = new ArrayList(10);
			this._codegroupDatamatrix = new ArrayList(10);
			this._codegroupDotCode = new ArrayList(10);
			this._codegroupHanXin = new ArrayList(10);
			this._codegroupQR = new ArrayList(10);
			this._codegroupAztec = new ArrayList(10);
			this._codegroupGS1Datamatrix = new ArrayList(10);
			this._codegroupGS1QR = new ArrayList(10);
			this._codegroupStructure = new ArrayList(10);
			this._codegroupUnknown = new ArrayList(10);
			this._codegroupMeasureProgram = new ArrayList(10);
			this._codegroups = new ArrayList(10);

            // Classification runs only after every group list exists. CodeGroupfromCodeType
            // silently skips a null list, so the symbology would otherwise be left out of all
            // groups.
            for (int i = 0; i < this._symbologiesAvailable.Count; i++)
                this.CodeGroupfromCodeType((Symbologies)this._symbologiesAvailable[i]);

            // add the codegroups in correct order
            this._codegroups.Add(SymbologiesGroup.CodeGroup_128);
            this._codegroups.Add(SymbologiesGroup.Code16K);
            this._codegroups.Add(SymbologiesGroup.CodeGroup_93);

            this._codegroups.Add(SymbologiesGroup.CodeGroup_CODABAR);
            this._codegroups.Add(SymbologiesGroup.CodeGroup_2of5);
            this._codegroups.Add(SymbologiesGroup.CodeGroup_39);
            this._codegroups.Add(SymbologiesGroup.CodeGroup_BINARY);
            
            this._codegroups.Add(SymbologiesGroup.CodeGroup_PHARMA);
            
            this._codegroups.Add(SymbologiesGroup.CodeGroup_EANUPC);                       
            
            this._codegroups.Add(SymbologiesGroup.Postnet);
            
            this._codegroups.Add(SymbologiesGroup.CodeGroup_Aztec);
            this._codegroups.Add(SymbologiesGroup.MaxiCode);
            this._codegroups.Add(SymbologiesGroup.CodeGroup_QR);

            this._codegroups.Add(SymbologiesGroup.CodeGroup_RSS);

            this._codegroups.Add(SymbologiesGroup.CodeGroup_Composite);

            this._codegroups.Add(SymbologiesGroup.CodeGroup_GS1Datamatrix);
            this._codegroups.Add(SymbologiesGroup.CodeGroup_PDF417);         
            this._codegroups.Add(SymbologiesGroup.CodeGroup_Datamatrix);            

            this._codegroups.Add(SymbologiesGroup.CodeGroup_EAN128);                           
            this._codegroups.Add(SymbologiesGroup.CodeGroup_DotCode);
            
            this._codegroups.Add(SymbologiesGroup.CodeGroup_UNKNOWN);
		}

        /// <summary>
        /// Sort via bubblesort
        /// </summary>
        /// <param name="symbologiesarry">The array to sort by order number</param>
        protected void bubble_sort(ref SymbologyAndOrdernumber[] symbologiesarry)
        {
            SymbologyAndOrdernumber save;
            bool continuing = false;
            do
            {
                // continuing stays true only through a pass with no swap. An empty or one-element
                // array exits after the first pass, and a null element throws on Ordernumber.
                continuing = true;
                for (int i = 0; i < symbologiesarry.Length - 1; i++)
                {
                    // Only strictly greater order numbers swap, so entries with equal numbers keep
                    // their relative order. In the first pass [3,1,2] becomes [1,3,2] and then
                    // [1,2,3]; the second pass makes no swap and ends the loop.
                    if (symbologiesarry[i].Ordernumber.CompareTo(symbologiesarry[i + 1].Ordernumber) > 0)
                    {
                        save = symbologiesarry[i];
                        symbologiesarry[i] = symbologiesarry[i + 1];
                        symbologiesarry[i + 1] = save;
                        continuing = false;
                    }
                }
            } while (!continuing);
        }

        /// <summary>
        /// In the derived class, this function changes the view of the symbology, depending on the order state.
        /// </summary>
        protected virtual void SetViewDetail()
        { }

        /// <summary>
        /// Changes the displayed symbologies depending on the selected order mode (single, custom or automatic)
        /// </summary>
        protected virtual void SelectedOrderChanged()
        {
        }   
    }
}
