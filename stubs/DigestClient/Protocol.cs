// Stand-in for the client library of the summarisation server (DigestClient), which can't be had:
// the request framing the processing dialog measures before it sends a request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace DigestClient
{
    /// <summary>
    /// Kind of a segment of a request.
    /// </summary>
    public enum SegmentType
    {
        /// <summary>
        /// An XML document: the query.
        /// </summary>
        XmlSegment,

        /// <summary>
        /// The bytes of a file, to be converted to text by the server.
        /// </summary>
        BinarySegment,

        /// <summary>
        /// A plain text.
        /// </summary>
        PlainTextSegment
    }

    /// <summary>
    /// Kind of a query.
    /// </summary>
    public enum DigestQueryType
    {
        /// <summary>
        /// Make a digest of the texts that follow the query.
        /// </summary>
        TextProcessing,

        /// <summary>
        /// Ask for a global parameter of the server.
        /// </summary>
        GlobalParam
    }

    /// <summary>
    /// A query: an XML document whose DQ element holds the processing parameters.
    /// </summary>
    public class DigestQuery
    {
        private readonly XmlDocument _document = new XmlDocument();

        /// <summary>
        /// The element the processing parameters are written into.
        /// </summary>
        public XmlElement QueryParams
        {
            get { return _document.DocumentElement["DQ"]; }
        }

        /// <summary>
        /// An empty query of the given kind.
        /// </summary>
        public DigestQuery(DigestQueryType type)
        {
            _document.LoadXml("<Query Type=\"" + type + "\"><DQ /></Query>");
        }

        /// <summary>
        /// The query as UTF-8 XML bytes.
        /// </summary>
        public byte[] ToArray()
        {
            return Encoding.UTF8.GetBytes(_document.OuterXml);
        }
    }

    /// <summary>
    /// A segment of a request that carries the query.
    /// </summary>
    public class QuerySegment
    {
        private readonly SegmentType _type;
        private readonly byte[] _data;

        /// <summary>
        /// The kind of the segment.
        /// </summary>
        public SegmentType Type
        {
            get { return _type; }
        }

        /// <summary>
        /// The bytes of the segment.
        /// </summary>
        public byte[] Data
        {
            get { return _data; }
        }

        /// <summary>
        /// A segment of the given kind and bytes.
        /// </summary>
        public QuerySegment(SegmentType type, byte[] data)
        {
            _type = type;
            _data = data;
        }
    }

    /// <summary>
    /// A request as it goes over the wire: the query segment, then the text segments, each as its
    /// kind, its name and its bytes with their lengths.
    /// </summary>
    public class DigestTransportProtocol
    {
        private readonly QuerySegment _query;
        private readonly List<TextSegment> _segments;

        /// <summary>
        /// A request of the query and the texts.
        /// </summary>
        public DigestTransportProtocol(QuerySegment query, List<TextSegment> segments)
        {
            _query = query;
            _segments = segments;
        }

        /// <summary>
        /// The bytes of the whole request.
        /// </summary>
        public byte[] AsByteArray()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter writer = new BinaryWriter(stream, Encoding.UTF8);
                writer.Write(_segments.Count + 1);
                Write(writer, _query.Type, "", _query.Data);
                foreach (TextSegment segment in _segments)
                    Write(writer, segment.Type, segment.Name, segment.Data);
                writer.Flush();
                return stream.ToArray();
            }
        }

        private static void Write(BinaryWriter writer, SegmentType type, string name, byte[] data)
        {
            writer.Write((byte)type);
            writer.Write(name ?? "");
            writer.Write(data.Length);
            writer.Write(data);
        }
    }
}
