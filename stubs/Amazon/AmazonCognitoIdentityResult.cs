// Stand-in for the AWS Mobile SDK's AmazonCognitoIdentityResult: the result a Cognito Identity call hands its callback; nothing in the game reads it.
namespace Amazon.CognitoIdentity
{
    public class AmazonCognitoIdentityResult<TResponse>
    {
    }
}
