/*
 * Abstract base that adds nothing but the IMediaObjectWithResource interface to
 * VisualMediaObjectWithSystemBase.
 */
using System;

using CommunicationLibrary.source.WelveRel.SelraZo.Communication.Media.Model.Media;

namespace WelveRel.SelraZo.Gui.Model
{
    [Serializable]
    public abstract class VisualMediaObjectWithResourceBase : VisualMediaObjectWithSystemBase, IMediaObjectWithResource
    {
    }
}
