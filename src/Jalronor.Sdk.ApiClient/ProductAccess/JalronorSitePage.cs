/*
 * Names four site pages: sign-up, forgot-password, pricing and subscription.
 */
namespace Jalronor.Sdk.ApiClient.ProductAccess;

public enum JalronorSitePage
{
	SignUp,
	ForgotPassword,
	Pricing,
	Subscription
}
