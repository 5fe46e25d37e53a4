/*
 * Declares an empty internal class, AmazonS3Client, with no members.
 */
using Amazon.Runtime.Internal;

namespace WindowsFormsApplication47 {
    class AmazonS3Client {
    }
}
