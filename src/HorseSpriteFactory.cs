/*
 * Resolves a sprite ID to a Sprite in three lookups. The image ID repository gives an atlas name
 * and a sprite name, the atlas repository gives that atlas's info, and a sprite info repository
 * built over the atlas's sprite infos gives the sprite. The repositories are static state, so
 * Instantiation must run before LoadSprite. A null result at any step raises a
 * NullReferenceException that names that step.
 */
using System;
using WelbeVel.Data.Images;
using WelbeVel.Data.Common;
using UnityEngine;

public static class HorseSpriteFactory {

    static IImageIDRepository _imageIDRepository;
    static IAtlasInfoRepository _atlasInfoRepository;
    static ISpriteInfoRepository _spriteInfoRepository;
    static ISpriteInfoFactory _spriteInfoFactory;

    public static void Instantiation(IImageIDRepository imageIDRepository, IAtlasInfoRepository atlasInfoRepository, ISpriteInfoRepository spriteInfoRepository, ISpriteInfoFactory spriteInfoFactory) {
        _imageIDRepository = imageIDRepository;
        _atlasInfoRepository = atlasInfoRepository;
        _spriteInfoRepository = spriteInfoRepository;
        _spriteInfoFactory = spriteInfoFactory;
    }

    public static Sprite LoadSprite(string spriteID) {
        if (spriteID == null) {
            throw new ArgumentNullException("spriteID");
        }

        ISpriteLocation location = GetSpriteLocation(spriteID);

        if (location == null) {
            throw new NullReferenceException("location");
        }

        IAtlasInfo atlasInfo = GetAtlasInfo(location.AtlasName);

        if (atlasInfo == null) {
            throw new NullReferenceException("atlasInfo");
        }

        ISpriteInfo spriteInfo = GetSpriteInfo(atlasInfo, location.SpriteName);

        if (spriteInfo == null) {
            throw new NullReferenceException("spriteInfo");
        }

        return spriteInfo.TargetSprite;


    }

    static ISpriteLocation GetSpriteLocation(string id) {
        return _imageIDRepository.Get(id);
    }

    static IAtlasInfo GetAtlasInfo(string id) {
        return _atlasInfoRepository.Get(id);
    }

    static ISpriteInfo GetSpriteInfo(IAtlasInfo atlasInfo, string id) {
        // A new context and repository are built on every call and replace the one given to
        // Instantiation, so the stored repository reflects the last atlas looked up.
        SpriteInfoContext context = new SpriteInfoContext(_spriteInfoFactory, atlasInfo.SpriteInfos);
        _spriteInfoRepository = new SpriteInfoRepository(context);

        return _spriteInfoRepository.Get(id);
    }
}
