/*
 * Enumerations for effect settings (anti-aliasing, bloom, depth of field, edge detection, lens
 * flare, sun shafts, color correction), each stored as an int when serialized. Members without
 * explicit values count up from 0 in declaration order, so inserting or reordering members changes
 * what saved settings map to.
 */
using UnityEngine;
using System;
[System.Serializable]
public enum AAMode : int { FXAA2, FXAA3Console, FXAA1PresetA, FXAA1PresetB, NFAA, SSAA, DLAA, }
[System.Serializable]
public enum BloomScreenBlendMode : int { Screen, Add, }
[System.Serializable]
public enum BokehDestination : int { Background = 1, Foreground = 2, BackgroundAndForeground = 3, }
[System.Serializable]
public enum ColorCorrectionMode : int { Simple, Advanced, }
[System.Serializable]
public enum Dof34QualitySetting : int { OnlyBackground = 1, BackgroundAndForeground = 2, }
[System.Serializable]
public enum DofBlurriness : int { Low = 1, High = 2, VeryHigh = 4, }
[System.Serializable]
public enum DofResolution : int { High = 2, Medium = 3, Low = 4, }
[System.Serializable]
public enum EdgeDetectMode : int { TriangleDepthNormals, RobertsCrossDepthNormals, SobelDepth, SobelDepthThin, }
[System.Serializable]
public enum HDRBloomMode : int { Auto, On, Off, }
[System.Serializable]
public enum LensflareStyle34 : int { Ghosting, Anamorphic, Combined, }
[System.Serializable]
public enum ShaftsScreenBlendMode : int { Screen, Add, }
[System.Serializable]
public enum SunShaftsResolution : int { Low, Normal, High, }
[System.Serializable]
public enum TweakMode34 : int { Basic, Complex, }
