/*
 * Holds the shape of a JSON reply that Newtonsoft.Json deserializes into plain objects. A
 * top-level response carries transaction counters and a list of Result entries. Each Result names
 * a transaction and holds a list of Record rows. Each Record is a flat set of string fields. Data
 * only flows downward, from response to results to records. There is no shared state and no
 * required call order, because every type is a plain property bag.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Root of the reply. Any key missing from the JSON leaves its property at the default: results
    /// stays null, wasTerminated false, and both counters 0. Callers that loop over results must
    /// therefore allow for null as well as for an empty list.
    /// </summary>
    public class RESTResponseV2
    {
        /// <summary>
        /// A JSON array gives one Result per element, in reply order. The literal [] gives an empty
        /// list rather than null.
        /// </summary>
        [JsonProperty("results")]
        public List<Result> results { get; set; }

        /// <summary>
        /// An absent key and an explicit false both end up as false, so the two cases can't be told
        /// apart after deserialization.
        /// </summary>
        [JsonProperty("wasTerminated")]
        public bool wasTerminated { get; set; }

        /// <summary>
        /// The attribute string must match the reply's key character for character, including its
        /// spelling, or the counter silently stays 0. The counters are taken as sent and are not
        /// checked against the results list. For example, a reply stating 3 successes and 1 failure
        /// gives 3 and 1 here, however many Result entries actually arrived.
        /// </summary>
        [JsonProperty("nrOfSuccessfullTransactions")]
        public int nrOfSuccessfullTransactions { get; set; }

        /// <summary>
        /// Read the same way as the success counter. A reply with no failures may send 0 or omit
        /// the key; both give 0.
        /// </summary>
        [JsonProperty("nrOfFailedTransactions")]
        public int nrOfFailedTransactions { get; set; }

     
    }
    /// <summary>
    /// One entry of the results array. It pairs the transaction label with the rows returned for
    /// it.
    /// </summary>
    public class Result
    {
        /// <summary>
        /// Kept as the raw text from the reply; nothing here validates or interprets it.
        /// </summary>
        [JsonProperty("transaction")]
        public string transaction { get; set; }

        /// <summary>
        /// Null when the key is absent and empty when the reply sends []. Code reading rows should
        /// check both before indexing.
        /// </summary>
        [JsonProperty("records")]
        public List<Record> records { get; set; }
    }

    /// <summary>
    /// Every property is a string, so values arrive as text, and any numeric or date parsing is
    /// left to the caller. Keys the reply omits leave their property null. With Newtonsoft's
    /// default settings, keys the reply sends that aren't declared here are ignored rather than
    /// raising an error. Each JsonProperty attribute fixes the exact JSON key, so a property can be
    /// renamed in code without breaking the mapping. Changing an attribute string, by contrast,
    /// makes that field stop filling.
    /// </summary>
    public class Record
    {
        [JsonProperty("CONO")]
        public string CONO { get; set; }
        [JsonProperty("WHLO")]
        public string WHLO { get; set; }
        [JsonProperty("CONN")]
        public string CONN { get; set; }
        [JsonProperty("DSDT")]
        public string DSDT { get; set; }
        [JsonProperty("ITNO")]
        public string ITNO { get; set; }
        [JsonProperty("ITDS")]
        public string ITDS { get; set; }
        [JsonProperty("WHSL")]
        public string WHSL { get; set; }
        [JsonProperty("BANO")]
        public string BANO { get; set; }
        [JsonProperty("CAMU")]
        public string CAMU { get; set; }
        [JsonProperty("REPN")]
        public string REPN { get; set; }
        [JsonProperty("TTYP")]
        public string TTYP { get; set; }
        [JsonProperty("RIDN")]
        public string RIDN { get; set; }
        [JsonProperty("RIDO")]
        public string RIDO { get; set; }
        [JsonProperty("RIDI")]
        public string RIDI { get; set; }
        [JsonProperty("PLSX")]
        public string PLSX { get; set; }
        [JsonProperty("RIDL")]
        public string RIDL { get; set; }
        [JsonProperty("STAT")]
        public string STAT { get; set; }
        [JsonProperty("SLTP")]
        public string SLTP { get; set; }
        [JsonProperty("PISE")]
        public string PISE { get; set; }
        [JsonProperty("ALQT")]
        public string ALQT { get; set; }
        [JsonProperty("SORT")]
        public string SORT { get; set; }
        [JsonProperty("TRFL")]
        public string TRFL { get; set; }
        [JsonProperty("MAAL")]
        public string MAAL { get; set; }
        [JsonProperty("RETX")]
        public string RETX { get; set; }
        [JsonProperty("PGNM")]
        public string PGNM { get; set; }
        [JsonProperty("PLPR")]
        public string PLPR { get; set; }
        [JsonProperty("PAQT")]
        public string PAQT { get; set; }
        [JsonProperty("CAWE")]
        public string CAWE { get; set; }
        [JsonProperty("FLOC")]
        public string FLOC { get; set; }
        [JsonProperty("DEV0")]
        public string DEV0 { get; set; }
        [JsonProperty("STCD")]
        public string STCD { get; set; }
        [JsonProperty("SOFT")]
        public string SOFT { get; set; }
        [JsonProperty("TRQT")]
        public string TRQT { get; set; }
        [JsonProperty("TWSL")]
        public string TWSL { get; set; }
        [JsonProperty("OEND")]
        public string OEND { get; set; }
        [JsonProperty("PLRI")]
        public string PLRI { get; set; }
        [JsonProperty("TRQA")]
        public string TRQA { get; set; }
        [JsonProperty("ALQA")]
        public string ALQA { get; set; }
        [JsonProperty("ALQN")]
        public string ALQN { get; set; }
        [JsonProperty("PAQA")]
        public string PAQA { get; set; }
        [JsonProperty("CNNR")]
        public string CNNR { get; set; }
        [JsonProperty("LSQN")]
        public string LSQN { get; set; }
        [JsonProperty("SSEQ")]
        public string SSEQ { get; set; }
        [JsonProperty("PLRN")]
        public string PLRN { get; set; }
        /// <summary>
        /// Stored as an unparsed string like every other field, so comparing or sorting these
        /// values as text depends on the format the reply uses.
        /// </summary>
        [JsonProperty("RGDT")]
        public string RGDT { get; set; }
        [JsonProperty("RGTM")]
        public string RGTM { get; set; }
        [JsonProperty("LMDT")]
        public string LMDT { get; set; }
        [JsonProperty("CHNO")]
        public string CHNO { get; set; }
        [JsonProperty("CHID")]
        public string CHID { get; set; }
        [JsonProperty("CONA")]
        public string CONA { get; set; }
        [JsonProperty("UNMS")]
        public string UNMS { get; set; }
        [JsonProperty("DCCD")]
        public string DCCD { get; set; }
        [JsonProperty("RIDX")]
        public string RIDX { get; set; }
        [JsonProperty("INDI")]
        public string INDI { get; set; }
        [JsonProperty("LODO")]
        public string LODO { get; set; }
        [JsonProperty("MULS")]
        public string MULS { get; set; }
        [JsonProperty("SULS")]
        public string SULS { get; set; }
        [JsonProperty("SEEQ")]
        public string SEEQ { get; set; }
        [JsonProperty("DSHM")]
        public string DSHM { get; set; }
        [JsonProperty("ROUT")]
        public string ROUT { get; set; }
        [JsonProperty("RODN")]
        public string RODN { get; set; }
        [JsonProperty("MODL")]
        public string MODL { get; set; }
        [JsonProperty("MODF")]
        public string MODF { get; set; }
        [JsonProperty("RORC")]
        public string RORC { get; set; }
        [JsonProperty("COMG")]
        public string COMG { get; set; }
        [JsonProperty("DPLO")]
        public string DPLO { get; set; }
        [JsonProperty("DDLO")]
        public string DDLO { get; set; }
        [JsonProperty("DWSL")]
        public string DWSL { get; set; }
        [JsonProperty("ISEG")]
        public string ISEG { get; set; }
        [JsonProperty("ABFC")]
        public string ABFC { get; set; }
        [JsonProperty("ALUN")]
        public string ALUN { get; set; }
        [JsonProperty("ACTI")]
        public string ACTI { get; set; }
        [JsonProperty("SCRQ")]
        public string SCRQ { get; set; }
        [JsonProperty("BACD")]
        public string BACD { get; set; }
        [JsonProperty("CWUN")]
        public string CWUN { get; set; }
        [JsonProperty("GRWE")]
        public string GRWE { get; set; }
        [JsonProperty("NEWE")]
        public string NEWE { get; set; }
        /// <summary>
        /// Keys containing digits are matched the same way as the others, through the exact
        /// attribute string.
        /// </summary>
        [JsonProperty("VOL3")]
        public string VOL3 { get; set; }
        [JsonProperty("FCU1")]
        public string FCU1 { get; set; }
        [JsonProperty("FRAG")]
        public string FRAG { get; set; }
        [JsonProperty("ILEN")]
        public string ILEN { get; set; }
        [JsonProperty("IWID")]
        public string IWID { get; set; }
        [JsonProperty("IHEI")]
        public string IHEI { get; set; }
        [JsonProperty("DIM1")]
        public string DIM1 { get; set; }
        [JsonProperty("DIM2")]
        public string DIM2 { get; set; }
        [JsonProperty("DIM3")]
        public string DIM3 { get; set; }
        [JsonProperty("PRIO")]
        public string PRIO { get; set; }
        [JsonProperty("CUNO")]
        public string CUNO { get; set; }
        [JsonProperty("CUNM")]
        public string CUNM { get; set; }
        [JsonProperty("LOBL")]
        public string LOBL { get; set; }
        [JsonProperty("GENE")]
        public string GENE { get; set; }
        [JsonProperty("AUCZ")]
        public string AUCZ { get; set; }
        [JsonProperty("ORRN")]
        public string ORRN { get; set; }
        [JsonProperty("LGON")]
        public string LGON { get; set; }
        [JsonProperty("CUOR")]
        public string CUOR { get; set; }
        [JsonProperty("WHNM")]
        public string WHNM { get; set; }
        /// <summary>
        /// To read an extra key from the reply, add another string property with a JsonProperty
        /// naming that key. The order of properties in this class has no effect on deserialization.
        /// </summary>
        [JsonProperty("STAQ")]
        public string STAQ { get; set; }



    }
}
