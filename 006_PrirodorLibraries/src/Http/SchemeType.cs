using System.ComponentModel.DataAnnotations;
using Common.Res;

namespace Prirodor.Libraries.Http
{
    /// <summary>
    /// The scheme the analysed URLs are switched to; NotSpecified keeps each URL's own scheme.
    /// </summary>
    public enum SchemeType
    {
        [Display(Name = nameof(CommonResources.SchemeType_Default), ResourceType = typeof(CommonResources))]
        NotSpecified,
        [Display(Name = nameof(CommonResources.SchemeType_Http), ResourceType = typeof(CommonResources))]
        Http,
        [Display(Name = nameof(CommonResources.SchemeType_Https), ResourceType = typeof(CommonResources))]
        Https
    }
}
