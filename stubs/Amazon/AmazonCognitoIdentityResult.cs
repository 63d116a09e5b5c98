namespace Amazon.CognitoIdentity
{
    public class AmazonCognitoIdentityResult<TResponse>
    {
    }
}
