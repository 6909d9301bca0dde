/*
 * Declares two scan-result contracts, one exposing XmlResult with a modification event and one
 * exposing ResultData, both with ConfigComment.
 */
using System.Xml;
using Verifier.Controls;
using Verifier.Device;

namespace Verifier.Controls
{
    using Verifier.Device;

    public interface IDocumentScan
    {
        XmlDocument XmlResult { get;}
        event DocumentEventHandler ResultDataModified;
        void ConfigComment();
    }

    public interface IDocumentScanCheck2Result
    {
        XmlDocument ResultData { get; }

        void ConfigComment();
    }

}
