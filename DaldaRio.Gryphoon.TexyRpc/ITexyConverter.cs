using System;
using CookComputing.XmlRpc;

namespace DaldaRio.Gryphoon.TexyRpc
{
    /// <summary>
    /// Proxy interface for accessing the texy.info server methods.
    /// </summary>
    [XmlRpcUrl("http://xmlrpc.texy.info/")]
    public interface ITexyConverter
    {
        /// <summary>
        /// Converts the texy string to xhtml.
        /// </summary>
        /// <param name="text">The text to convert.</param>
        /// <param name="configuration">The other options.</param>
        [XmlRpcMethod("texy1.toHtml")]
        byte[] ToXhtml(byte[] text, XmlRpcStruct configuration);

        /// <summary>
        /// Retrieves the version of the remote texy service.
        /// </summary>
        /// <returns>The version string.</returns>
        [XmlRpcMethod("texy1.version")]
        string Version();
    }
}
