using System.Collections.Generic;
using System.Runtime.Serialization;

namespace pelledor.mobile.ViewModels.More
{
    /// <summary>
    /// The part of a Vimeo player config that VideoViewModel reads:
    /// {"request":{"files":{"progressive":[{"width":640,"url":"..."}]}}}. Other fields are
    /// ignored.
    /// </summary>
    [DataContract]
    public class VimeoVideo
    {
        [DataMember]
        public VimeoRequest request { get; set; }
    }

    [DataContract]
    public class VimeoRequest
    {
        [DataMember]
        public VimeoFiles files { get; set; }
    }

    [DataContract]
    public class VimeoFiles
    {
        [DataMember]
        public List<VimeoProgressiveFile> progressive { get; set; }
    }

    /// <summary>
    /// One directly playable file of the video.
    /// </summary>
    [DataContract]
    public class VimeoProgressiveFile
    {
        [DataMember]
        public int width { get; set; }

        [DataMember]
        public string url { get; set; }
    }
}
