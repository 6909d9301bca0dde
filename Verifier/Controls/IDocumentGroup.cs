/*
 * Declares a document group's name and path, both readable and writable.
 */
using System.Windows.Forms;
using Verifier.Device;

namespace Verifier.Controls
{
    public interface IDocumentGroup
    {
        string GroupName { get;set;}
        string GroupPath { get;set;}
    }
}
