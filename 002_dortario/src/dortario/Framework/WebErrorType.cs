/*
 * Classifies web request outcomes: none, network failure, unparsable response, or bad response
 * code.
 */
namespace Dortario.Framework;

public enum WebErrorType
{
    None = 0,
    NetworkError = 1,
    ParseResponseError = 2,
    ResponseCodeError = 3,
}
