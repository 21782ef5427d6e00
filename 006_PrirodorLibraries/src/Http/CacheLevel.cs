using System.ComponentModel.DataAnnotations;
using Common.Res;

namespace Prirodor.Libraries.Http
{
    /// <summary>
    /// The cache policy of the requests; each value equals the one of
    /// <see cref="System.Net.Cache.RequestCacheLevel"/> it is cast to.
    /// </summary>
    public enum CacheLevel
    {
        [Display(Name = nameof(CommonResources.CacheLevel_Default), ResourceType = typeof(CommonResources))]
        Default = 0,
        [Display(Name = nameof(CommonResources.CacheLevel_BypassCache), ResourceType = typeof(CommonResources))]
        BypassCache = 1,
        [Display(Name = nameof(CommonResources.CacheLevel_CacheOnly), ResourceType = typeof(CommonResources))]
        CacheOnly = 2,
        [Display(Name = nameof(CommonResources.CacheLevel_CacheIfAvailable), ResourceType = typeof(CommonResources))]
        CacheIfAvailable = 3,
        [Display(Name = nameof(CommonResources.CacheLevel_Revalidate), ResourceType = typeof(CommonResources))]
        Revalidate = 4,
        [Display(Name = nameof(CommonResources.CacheLevel_Reload), ResourceType = typeof(CommonResources))]
        Reload = 5,
        [Display(Name = nameof(CommonResources.CacheLevel_NoCacheNoStore), ResourceType = typeof(CommonResources))]
        NoCacheNoStore = 6
    }
}
