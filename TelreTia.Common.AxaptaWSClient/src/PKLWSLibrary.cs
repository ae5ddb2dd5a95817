/*
 * Thin wrapper that forwards tag-based weighing calls to a CornReceptionService proxy. Initialize
 * must set the URL first. Weights arrive as decimal and are converted to double before each call.
 */
using System;
using SYNOZAWebService = TelreTia.Common.AxaptaWSClient.PKLWebService;

namespace TelreTia.Common.AxaptaWSClient
{
    public class PKLWSLibrary
    {
        private SYNOZAWebService.CornReceptionService objWS;
        public PKLWSLibrary()
        {
            objWS = new SYNOZAWebService.CornReceptionService();
        }

        public void Initialize(string serviceURL)
        {
            objWS.Url = serviceURL;
        }

        public SYNOZAWebService.WeighingNoteInfo GetWeighingNoteInfo(String tag)
        {
            return objWS.GetWeighingNoteInfo(tag);
        }

        public bool ExistsTag(string tag)
        {
            return objWS.ExistsTag(tag);
        }

        public SYNOZAWebService.ErrorCode SetTareWeight(string tag, Decimal weight)
        {
            return objWS.SetTareWeight(tag, Convert.ToDouble(weight));
        }

        public SYNOZAWebService.ErrorCode SetGrossWeight(string tag, Decimal weight)
        {
            return objWS.SetGrossWeight(tag, Convert.ToDouble(weight));
        }
    }
}
