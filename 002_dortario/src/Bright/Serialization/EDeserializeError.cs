/*
 * Lists deserialization outcomes, with OK as zero and two nonzero failure codes.
 */
namespace Bright.Serialization;

public enum EDeserializeError
{
    OK = 0,
    NOT_ENOUGH = 1,
    EXCEED_SIZE = 2,
}
