using PoINT.TSM.Base;

namespace PoINT.TSM
{
    /// <summary>
    /// One medium that holds (part of) an archive volume.
    /// </summary>
    public class ArchiveMedium
    {
        private tsmMedium medium;

        public ArchiveMedium(tsmMedium medium)
        {
            this.medium = medium;
        }

        public string ID { get { return medium.MediumID; } }
        public tsmMediaType MediaType { get { return medium.MediaType; } }
    }
}
