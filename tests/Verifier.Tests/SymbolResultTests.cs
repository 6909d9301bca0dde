/*
 * Tests that read device symbol results from XML into 1D and 2D result objects, and that fold
 * several 1D results into a running statistic document. Raw attribute values are divided by the
 * bases in VALUEBASES: grades by 10, reflectances by 2, and lengths by 1000 when an element gives
 * that as its VALUEBASE. Each test builds a small XML result, reads it, and checks the scaled
 * values. The averaging test needs the statistic moved under VERIFIER/DOCUMENT between calls, as
 * the result document holds it.
 */
using System.Xml;
using Verifier.SymbolResult;
using Xunit;

namespace Verifier.Tests
{
    public class SymbolResultTests
    {
        private const string Bases = "<VALUEBASES GRADE='10' REFLEXION='2' METRIC='1000'/>";

        // A 1D result as the device writes it: grades times 10, reflectances times 2, lengths in nm.
        private static XmlDocument Result1D(int actual, int scVal)
        {
            // The parameters take the overall grade and the symbol contrast raw value, so callers
            // can vary both; for example Result1D(30, 150) gives grade 3.0 and contrast 75.
            var doc = new XmlDocument();
            doc.LoadXml("<VERIFIER><M_INSTRUCTIONS/><SYMBOLRESULT ID='0f8fad5b-d9cb-469f-a165-70867728950e'>" + Bases +
                "<STATUS TYPE='1' LIGHT='1'/>" +
                "<SCAN><HEADER APERTURE='6' WAVELENGTH='670' DATE='09-05-06' TIME='08-46-46' NUMBER='0'/>" +
                "<CALIB FACTOR='8000'/><DATA TYPE='Profile' BITPERVALUE='8' SIZE='4'>ChRkyA==</DATA></SCAN>" +
                "<DECODE STATUS='127' GRADE='40'><ID>101</ID><HUMANREAD>1234567890128</HUMANREAD></DECODE>" +
                "<GRADE NOMINAL='15' ACTUAL='" + actual + "' ACTUALSTRING='" + actual / 10 + "' NORMSTRING='ISO/IEC 15416'/>" +
                "<SC STATUS='127' VAL='" + scVal + "' VALUEBASE='2' GRADE='" + actual + "' MIN='10' MAX='160' XMIN='12' XMAX='30'/>" +
                "<EC STATUS='127' VAL='80' VALUEBASE='2' GRADE='40'/>" +
                "<ZMODULE STATUS='19' VAL='330000' VALUEBASE='1000'/>" +
                "<BAR STATUS='127' MIN='-12000' MAX='15000' VALUEBASE='1000' TOLMASK='1' TOLSTATUS='0'><NORM ERRMAX='25000'/></BAR>" +
                "<IXRORIO_SC STATUS='127' VAL='85'><RS STATUS='127' VAL='160'/></IXRORIO_SC>" +
                "</SYMBOLRESULT></VERIFIER>");
            return doc;
        }

        [Fact]
        public void Result2DParsesGradesDecodeAndParameters()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<SYMBOLRESULT>" + Bases + "<STATUS TYPE='256' LIGHT='1'/>" +
                "<DECODE STATUS='127' GRADE='40'><ID>501</ID><HUMANREAD>ABC123</HUMANREAD><SYMBOLCHARACTERISTICS MATRIXSIZE='12x12' ROWS='12'/></DECODE>" +
                "<GRADE NOMINAL='30' ACTUAL='35' ACTUALSTRING='3.5' NORMSTRING='ISO/IEC 15415'/>" +
                "<SC STATUS='127' VAL='160' GRADE='40' MIN='20' MAX='180'/></SYMBOLRESULT>");

            // ACTUAL 35 and NOMINAL 30 read as 3.5 and 3.0. DECODE GRADE 40 reads as "4", and ID
            // 501 selects Data Matrix ECC200. SC has no VALUEBASE of its own, yet VAL 160 reads as
            // 80.
            var result = new Scan2DResult(doc.DocumentElement);

            Assert.Equal(MeasureTypes.Single2D, result.MeasureType);
            Assert.Equal(3.5f, result.ScanReflectanceProfileClassNumber);
            Assert.Equal(3.0f, result.SelectedGradeNumber);
            Assert.Equal(Symbologies.Code_Datamatrix_ECC200, result.Symbology);
            Assert.Equal("ABC123", result.HumanRead);
            Assert.Equal("4", result.Decode);
            Assert.Equal("12x12", result.MatrixSize);
            Assert.Equal(80f, result.SymbolContrast.Value);
            Assert.Equal("4", result.SymbolContrast.GradeStr);
        }

        [Fact]
        public void CodewordsAndHumanReadablesNumberedFromOneAreAllRead()
        {
            var doc = new XmlDocument();
            // The human-readable entries are numbered from 1, and the codewords are given out of
            // order (1, 3, 2).
            doc.LoadXml("<SYMBOLRESULT>" + Bases + "<STATUS TYPE='256' LIGHT='1'/><DECODE STATUS='127' GRADE='40'><DATALEVEL>" +
                "<HUMANREADABLE><HR IDX='1' FLAG='2097408' VAL='QQ==' SRC='1'/><HR IDX='2' FLAG='2097408' VAL='Qg==' SRC='2'/><HR IDX='3' FLAG='2097408' VAL='Qw==' SRC='3'/></HUMANREADABLE>" +
                "<CODEWORD><CW IDX='1' VAL='66'/><CW IDX='3' VAL='68'/><CW IDX='2' VAL='67'/></CODEWORD></DATALEVEL></DECODE></SYMBOLRESULT>");

            var result = new Scan2DResult(doc.DocumentElement);

            Assert.Equal("ABC", result.HumanRead);
            // The codewords are placed by their IDX and not by document order, so 66, 68, 67 in
            // the XML read as 66, 67, 68.
            Assert.Equal(new[] { "66", "67", "68" }, result.CodeWordsList);
        }

        [Fact]
        public void RemappedResultKeepsNothingOfTheDpmResultBefore()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<R><SYMBOLRESULT>" + Bases + "<STATUS TYPE='256' LIGHT='1' STATUS='32'/>" +
                "<SC STATUS='127' VAL='160' GRADE='40' TOLMASK='1' TOLSTATUS='0'><NORM ERRMAX='200'/></SC></SYMBOLRESULT>" +
                "<SYMBOLRESULT>" + Bases + "<STATUS TYPE='256' LIGHT='1' STATUS='0'/><SC STATUS='127' VAL='160' GRADE='40'/></SYMBOLRESULT></R>");
            // STATUS 32 on the first result marks it as direct part marking. Its SC tolerance
            // ERRMAX 200 reads as 100.
            var result = new Scan2DResult(doc.DocumentElement.FirstChild);
            Assert.True(result.IsDPM);
            Assert.Equal(100f, result.SymbolContrast.MaxTolerance);

            // The second result has STATUS 0 and no NORM element, so nothing carried over from the
            // first may remain after remapping.
            result.MapResult(doc.DocumentElement.LastChild);

            Assert.False(result.IsDPM);
            Assert.Equal(0f, result.SymbolContrast.MaxTolerance);
        }

        [Fact]
        public void Result1DParsesGradesDecodeAndParameters()
        {
            // The grade reads as 30 / 10 = 3.0 and NOMINAL 15 as 1.5. ZMODULE reads as 330000 /
            // 1000 = 330, BAR MIN as −12000 / 1000 = −12, and ERRMAX as 25000 / 1000 = 25. RS VAL
            // 160 reads as 80 by the reflectance base. SymbolContrastMaxPointIndex echoes the SC
            // XMAX of 30.
            var result = new ScanResult(Result1D(30, 150).DocumentElement["SYMBOLRESULT"]);

            Assert.Equal(3.0f, result.ScanReflectanceProfileClassNumber);
            Assert.Equal(1.5f, result.SelectedGradeNumber);
            Assert.Equal(Symbologies.Code_EAN13, result.Symbology);
            Assert.Equal("1234567890128", result.HumanRead);
            Assert.Equal("4", result.Decode);
            Assert.Equal("670", result.KindofLight);
            Assert.Equal("8000", result.CalibFactor);
            Assert.Equal(new float[] { 10, 20, 100, 200 }, result.ReflectionsDataArray);
            Assert.Equal(75f, result.SymbolContrast.Value);
            Assert.Equal("3", result.SymbolContrast.GradeStr);
            Assert.Equal("30", result.SymbolContrastMaxPointIndex);
            Assert.Equal(40f, result.EdgeContrast.Value);
            Assert.Equal(330f, result.ZModuleParameter.Value);
            Assert.Equal("SC 2", result.SC_Size);
            Assert.Equal(-12f, result.Bar.Min);
            Assert.Equal(25f, result.Bar.MaxTolerance);
            Assert.Equal(0.85f, result.Ixrorio_SC.Value);
            Assert.Equal(80f, result.Rs_SC.Value);
        }

        [Fact]
        public void StaticModuleAveragesSeveralResults()
        {
            bool reload = false;
            var statistic = new XmlDocument();
            // With an empty statistic document, the first call fills it from the given result and
            // returns that same document object.
            Assert.Same(statistic, new ScanResult().UpdateAverageResult(statistic, Result1D(30, 150), ref reload));

            // the statistic document as a ScanDocument holds it: VERIFIER/DOCUMENT/SYMBOLRESULT
            XmlNode document = statistic.DocumentElement.AppendChild(statistic.CreateElement("DOCUMENT"));
            // Moving SYMBOLRESULT under DOCUMENT reproduces the statistic layout; the mean read
            // from it counts one result so far.
            document.AppendChild(statistic.DocumentElement["SYMBOLRESULT"]);
            var mean = new ScanResult(document["SYMBOLRESULT"]);
            Assert.Equal(1, mean.ST_Index);

            // Adding the second result averages the values: grades (30 + 40) / 2 = 35, and SC
            // values (150 + 170) / 2 = 160.
            XmlDocument averaged = mean.UpdateAverageResult(statistic, Result1D(40, 170), ref reload);

            XmlNode node = averaged.DocumentElement["SYMBOLRESULT"];
            Assert.Equal("2", node["STATUS"].Attributes["ST_IDX"].Value);
            // The table holds a 1 at the positions matching grades 3 and 4 of the two results.
            Assert.Equal("0;0;0;1;1", node["STATUS"].Attributes["ST_GRADETABLE"].Value);
            Assert.Equal("35", node["GRADE"].Attributes["ACTUAL"].Value);
            Assert.Equal("160", node["SC"].Attributes["VAL"].Value);
            Assert.Equal("35", node["SC"].Attributes["GRADE"].Value);
            // Both single results stay nested under the mean. The first nested one is the newest,
            // with ACTUAL 40.
            Assert.Equal(2, node.SelectNodes("SYMBOLRESULT").Count);
            Assert.Equal("40", node["SYMBOLRESULT"]["GRADE"].Attributes["ACTUAL"].Value);

            // Reading the averaged node again scales it like a single result: 35 gives 3.5, and
            // 160 gives 80.
            var again = new ScanResult(node);
            Assert.Equal(3.5f, again.ScanReflectanceProfileClassNumber);
            Assert.Equal(80f, again.SymbolContrast.Value);
        }

        [Fact]
        public void ErrorStatusAndMissingResultAreNotTakenAsValues()
        {
            XmlDocument doc = Result1D(30, 150);
            XmlNode symbol = doc.DocumentElement["SYMBOLRESULT"];
            // STATUS 255 marks an element as failed, so its values must read as not available
            // rather than as numbers.
            symbol["DECODE"].Attributes["STATUS"].Value = "255";
            symbol["EC"].Attributes["STATUS"].Value = "255";

            var result = new ScanResult(symbol);

            Assert.Equal(SpecialValues.NotAvailableString, result.Decode);
            Assert.Equal(SpecialValues.NotAvailableString, result.EdgeContrast.ValueString);
            Assert.Equal(0f, result.EdgeContrast.Grade);
            // SC keeps its good status and is still read as 150 / 2 = 75; a failed sibling affects
            // only its own element.
            Assert.Equal(75f, result.SymbolContrast.Value);

            // a child without SYMBOLRESULT starts no statistic and leaves the document as it was
            bool reload = false;
            var statistic = new XmlDocument();
            statistic.LoadXml("<VERIFIER/>");
            doc.DocumentElement.RemoveChild(symbol);
            // A result document without SYMBOLRESULT returns null, and the statistic document is
            // left untouched, as the OuterXml check confirms.
            Assert.Null(new ScanResult().UpdateAverageResult(statistic, doc, ref reload));
            Assert.Equal("<VERIFIER />", statistic.OuterXml);
        }
    }
}
