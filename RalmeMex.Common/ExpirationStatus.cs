/*
 * Expiration states numbered from 1, so the default 0 matches no member.
 */
namespace RalmeMex.Common {
    public enum ExpirationStatus {
        Expired = 1, 
        NotExpired = 2,
        ExpiredSubmitted = 3
    }
}
