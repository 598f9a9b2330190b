/*
 * Enumerations of outcomes: the reasons an offline activation is refused, the kinds of product
 * refusal, and a product's current standing.
 */
namespace Jalronor.Sdk.ApiClient.ProductAccess;

public enum OfflineActivationRefusal
{
	Malformed,
	Signature,
	OtherProduct,
	NoFeature,
	OtherMachine,
	OtherCode,
	NotOffline,
	Expired,
	ClockBehind,
	Unreadable
}

public enum ProductRefusal
{
	Unreachable,
	InvalidCredential,
	Refused
}

public enum ProductStanding
{
	Checking,
	SignedOut,
	NoPlan,
	Unverified,
	MachineLimit,
	Unreachable,
	Entitled,
	NonCommercial
}
