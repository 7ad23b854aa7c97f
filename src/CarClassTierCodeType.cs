using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

/// <summary>
/// A car class and tier as the info popup configuration writes it; the names are those of
/// CarClassTierCode, which the car dealer's filter parses them into.
/// </summary>
[Serializable]
[GeneratedCode("xsd", "4.6.1055.0")]
[XmlType(AnonymousType = true)]
public enum CarClassTierCodeType
{
    sD,
    sC,
    sB,
    sB1,
    sA,
    sA1,
    sS,
    sS1,
    sF,
    rD,
    rC,
    rB,
    rB1,
    rA,
    rA1,
    rS,
    rS1,
    rF,
    pD,
    pC,
    pB,
    pB1,
    pA,
    pA1,
    pS,
    pS1,
    pF,
}
