/*
 * Callback type that receives an AmazonCognitoIdentityResult wrapping a typed response.
 */
namespace Amazon.CognitoIdentity
{
    public delegate void AmazonCognitoIdentityCallback<TResponse>(AmazonCognitoIdentityResult<TResponse> result);
}
