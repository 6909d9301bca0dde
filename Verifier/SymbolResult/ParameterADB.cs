using System;
using System.Xml;
using System.Collections.Generic;

namespace Verifier.SymbolResult
{
    /// <summary>
    ///  Datastructure class for the the ParameterADB-Node 
    /// </summary>
    public class ParameterADB
    {
        /// <summary>
		/// Specifies the result of the ADB.
		/// </summary>
		public enum ADBResult : int
		{
			NotFound = 0,
			Found = 1
		}



		private int _gradeBase = 0;

		private float _grade = 0f;
		/// <summary>
		/// Gets the grade value of ADB [0..4]
		/// </summary>
        public float Grade { get { return _grade; } }

		private ResultStatus _resultStati = ResultStatus.IsParam;
		/// <summary>
		/// Gets the status.
		/// </summary>
        public ResultStatus ResultStati { get { return _resultStati; } }

		private ADBResult _result = ADBResult.NotFound;
		/// <summary>
		/// Gets the ADB result.
		/// </summary>
        public ADBResult Result { get { return _result; } }


		private ResultStatus _valueStatus = ResultStatus.IsParam;
		/// <summary>
		/// Gets status of the value.
		/// </summary>
        public ResultStatus ValueStatus { get { return _valueStatus; } }

		private string _value = string.Empty;
		/// <summary>
		/// Gets the value.
		/// </summary>
        public string Value { get { return _value; } }

		private float _valueGrade = 0f;
		/// <summary>
		/// Gets the value grade.
		/// </summary>
        public float ValueGrade { get { return _valueGrade; } }

		private List<DatasetADB> _datasets;
		/// <summary>
		/// Gets the A-DataSet. Can be null.
		/// </summary>
        public List<DatasetADB> Datasets { get { return _datasets; } }

		private DatasetDRAVEMEX _datasetGWW;
		/// <summary>
		/// Gets the GW-DataSet. Can be null.
		/// </summary>
		public DatasetDRAVEMEX DatasetGWW{get{return _datasetGWW;}}



		private ParameterADB()
		{}

        /// <summary>
        /// Creates a new instance with the given xml-Node.
        /// </summary>
        /// <param name="xmlresult"></param>
        /// <param name="gradBase"></param>
		public ParameterADB(XmlNode xmlresult, int gradBase)
		{
			MapResult(xmlresult, gradBase);
		}

        /// <summary>
        /// maps the given XML-Node to the structure.
        /// </summary>
        /// <param name="xmlnode"></param>
        /// <param name="gradBase"></param>
		public void MapResult(XmlNode xmlnode, int gradBase)
		{
			// Every field is reset first, so a node that is null or partly missing never keeps
			// values from an earlier call.
			_gradeBase = gradBase;

			_grade = 0f;
			_resultStati = ResultStatus.IsParam;
			_result = ADBResult.NotFound;

			_valueStatus = ResultStatus.IsParam;
			_value = string.Empty;
			_valueGrade = 0f;

			_datasets = new List<DatasetADB>();

			// DatasetGWW is created from a null node here. This means it is not null even when the
			// node is missing or the GWW parse throws.
			_datasetGWW = new DatasetDRAVEMEX(null);

			if (xmlnode == null)
			{
				return;
			}

			try
			{
				_resultStati = (ResultStatus)int.Parse(xmlnode.Attributes["STATUS"].Value);
			}
			catch (Exception)
			{
				;
			}
			try
			{
				// Only the exact text "0" means NotFound. Any other value, even "00", means Found.
				_result = (ADBResult)((xmlnode.Attributes["VAL"].Value == "0") ? 0 : 1); // ok means found
			}
			catch (Exception)
			{
				;
			}
			try
			{
				// Raw grades are divided by the given base. For example, 40 with a base of 10
				// gives 4.0. A base of 0 gives infinity or NaN, not an exception.
				_grade = (float.Parse(xmlnode.Attributes["GRADE"].Value, ResultNode.Culture)) / _gradeBase;
			}
			catch (Exception)
			{
				;
			}

			XmlNode vnode = xmlnode["VALUE"];
			if (vnode != null)
			{
				try
				{
					_valueStatus = (ResultStatus)int.Parse((vnode.Attributes["STATUS"].Value));
				}
				catch (Exception)
				{
					;
				}
				try
				{
					_value = vnode.Attributes["VAL"].Value;
				}
				catch (Exception)
				{
					;
				}
				try
				{
					_valueGrade = (float.Parse(vnode.Attributes["GRADE"].Value, ResultNode.Culture)) / _gradeBase;
				}
				catch (Exception)
				{
					;
				}
			}

			// DataSets could be many, each one is appended to the list
			try
			{
				// data sets ..
				XmlNodeList datasetlist = xmlnode.SelectNodes("DATASET");
				foreach(XmlNode dataset in datasetlist)
				{
					try
					{
						// A dataset that fails to parse is skipped, and the others are still
						// added.
						_datasets.Add(new DatasetADB(dataset));
				}
				catch(Exception)
				{
					;
				}
			}
			}
			catch (Exception)
			{
				;
			}
            // may be GWW for marking conbfiguration
            try
            {
                _datasetGWW = new DatasetDRAVEMEX(xmlnode["GWW"]);
            }
            catch (Exception)
            {
                ;
            }
		}
	}
}
