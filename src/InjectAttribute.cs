/*
 * Marks fields for outside assignment; JetBrains analysis then treats them as used.
 */
using System;
using JetBrains.Annotations;

[AttributeUsage(AttributeTargets.Field)]
[MeansImplicitUse(ImplicitUseKindFlags.Assign)]
public sealed class InjectAttribute : Attribute {}
