/*
 * Carries the outcome of a handshake. Rejected is always the inverse of Accepted, so only Accepted
 * needs to be set.
 */
namespace MobilePhotoKiosk.HelperClass
{
    public class HandshakeResult
    {
        public string NetPrototocol { get; set; }
        public bool Accepted { get; set; }
        public bool Rejected { get { return !Accepted; } }
        public string RejectionMessage { get; set; }
        public RejectionReason RejectionReason { get; set; }
    }
}
