/*
 * Shows a live 3D preview of a circular feature pattern while its mediator is being edited. Each
 * updatePreview clears the previous copies from a private child frame, finds the visuals of the
 * feature's preview edges, and adds one child frame per extra pattern instance, rotated about the
 * pattern axis. The selection filter is switched to suit the part of the pattern being picked, and
 * the viewer's filter from before activation is put back on deactivation. getPreviewExtents gives
 * bounds large enough for copies at any angle around the axis.
 */
using System;
using JG = com.fenvovio.jgl;
using jgl = com.fenvovio.jgl;
using cor_wfc = com.ms.vjsharp.cor;
using cor_application_awt = com.ms.vjsharp.cor;
using lang_wfc = com.ms.vjsharp.lang;
using WFC = com.ms.wfc;
using vjsharp = com.ms.vjsharp;
using com.renvonix.utils;
using com.renvonix.ui.directX;
using com.renvonix.executive.locale;
using com.renvonix.topology;
using com.renvonix.design.ui;
using com.renvonix.engineering.ui;
using com.renvonix.ui;


namespace com.renvonix.design.app
{
/// <summary>
/// A preview listener bound to a FeatureCircularPatternMediator; initPreview must create
/// featureFrame before updatePreview adds copies to it.
/// </summary>
public sealed class CircularPatternListener : com.renvonix.design.app.PreviewTopologyListener
{
    private com.renvonix.utils.MediatorObserver helper;

    private com.renvonix.ui.directX.FrameAdapter featureFrame;

    private com.renvonix.design.client.FeatureCircularPatternMediator mediator;

    /// <summary>
    /// The viewer's selection filter saved in onActivate, since updatePreview changes it.
    /// </summary>
    private int lastSelectionFilter;

    /// <summary>
    /// Takes the mediator from the viewer's context and passes it to the private constructor.
    /// </summary>
    public CircularPatternListener(com.renvonix.design.ui.DesignSceneViewer viewer) : this(viewer, viewer.getContext().getFeatureCircularPatternMediator())
    {
    }

    private CircularPatternListener(com.renvonix.design.ui.DesignSceneViewer viewer, com.renvonix.design.client.FeatureCircularPatternMediator mediator) : base(viewer, mediator, "ACTION_CircularPatternListener")
    {
        this.mediator = mediator;
        // The listener activates itself as soon as it is built.
        activate();
    }

    [cor_application_awt.JavaFlags(4)]
    public override void erasePreview(com.renvonix.ui.directX.FrameAdapter previewBaseFrame)
    {
        if (featureFrame != null)
        {
            // Each pass removes the current first child; removing shifts the rest down, so
            // getChild(0) is taken count times.
            for (int count = featureFrame.countChildren(), index = 0; index < count; index++)
            {
                com.renvonix.ui.directX.FrameAdapter child = featureFrame.getChild(0);
                if (child != null)
                {
                    child.removeAllVisuals();
                    child.remove();
                }
            }
        }
    }

    [cor_application_awt.JavaFlags(4)]
    public override void initPreview(com.renvonix.ui.directX.FrameAdapter previewBaseFrame)
    {
        featureFrame = previewBaseFrame.newChild();
        featureFrame.setTransform(com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM);
    }

    [cor_application_awt.JavaFlags(4)]
    public override void onActivate()
    {
        // Saved before the base activation so the viewer's filter can be restored when the
        // listener is deactivated.
        lastSelectionFilter = getViewer().getSelectionFilter();
        base.onActivate();
    }

    [cor_application_awt.JavaFlags(4)]
    public override void onDeactivate()
    {
        getViewer().setSelectionFilter(lastSelectionFilter);
        base.onDeactivate();
    }

    /// <summary>
    /// Returns null while no rotation axis is chosen. Otherwise it adds the feature extents rotated
    /// by 90, 180 and 270 degrees (i = 1, 2, 3) about the axis, so copies at any angle fall inside.
    /// </summary>
    [cor_application_awt.JavaFlags(4)]
    public override com.renvonix.geometry.ExtentXYZ getPreviewExtents()
    {
        com.renvonix.geometry.ExtentXYZ result;
        if (null == mediator.getRotationAxis())
        {
            result = null;
        }
        else
        {
            com.renvonix.geometry.AxisXYZ axis = mediator.getRotationAxis().getAxis();
            com.renvonix.geometry.ExtentXYZ ex = mediator.getFeatureExtents();
            com.renvonix.geometry.ExtentXYZ exRot = new com.renvonix.geometry.ExtentXYZ();
            for (int i = 1; i < 4; i++)
            {
                com.renvonix.geometry.ExtentXYZ exT = ex.add(com.renvonix.geometry.TransformXYZ.newRotationAboutAxis(com.renvonix.geometry.AngleUV.fromRadians(i * System.Math.PI / 2), axis).transform(ex));
                exRot = exRot.add(exT);
            }
            com.renvonix.geometry.TransformXYZ curXform = getDesign().getTransform();
            // The combined extents are moved into the design's transform.
            result = curXform.transform(exRot);
        }
        return result;
    }

    [cor_application_awt.JavaFlags(4)]
    public override void updateDragLocation(int currentX, int currentY)
    {
    }

    [cor_application_awt.JavaFlags(4)]
    public override void updatePreview(com.renvonix.ui.directX.FrameAdapter previewBaseFrame)
    {
        erasePreview(previewBaseFrame);
        // The filter and multi-selection depend on what is being picked: features with
        // multi-selection, or other elements with single selection.
        if (mediator.getCurrentInterestArea() == com.renvonix.design.client.FeaturePatternMediator.FEATURE)
        {
            getViewer().setSelectionFilter(8);
            setMultiSelecting(true);
        }
        else
        {
            getViewer().setSelectionFilter(49408);
            setMultiSelecting(false);
        }
        if (mediator.canCommit())
        {
            JG.Sequence edges = mediator.getPreviewEdges();
            com.renvonix.geometry.AxisXYZ axis = mediator.getAxisXYZInstance();
            com.renvonix.geometry.TransformXYZ curXform = getDesign().getTransform();
            // The axis is taken into the design's local frame because each copy's transform below
            // applies curXform after the rotation.
            axis = curXform.invert().transform(axis);
            com.renvonix.geometry.AngleUV angle = mediator.getSpacing().getAngle();
            if (mediator.isReverse())
            {
                angle = angle.reverse();
            }
            // Copies start at i = 1 because the original feature is instance 0. With a pattern
            // count of 4 and 90 degrees, three copies at 90, 180 and 270 degrees are added.
            int patch = mediator.getPatternNo().getInteger().intValue();
            JG.Sequence newVisuals = new jgl.Array();
            com.renvonix.ui.directX.GeometryCanvas previewCanvas = getPreviewCanvas();
            JG.ForwardIterator iter = edges.start();
            while (!iter.atEnd())
            {
                // The existing visuals of the feature's edges are found on the preview canvas and
                // reused in each copy; edges with no visual are skipped.
                com.renvonix.ui.directX.IVisualAdapter av = previewCanvas.findVisualForObject(com.renvonix.design.ui.TimeStampedTopology.newInstance(iter.nextElement()));
                if (av != null)
                {
                    newVisuals.add(av);
                }
            }
            for (int i = 1; i < patch; i++)
            {
                com.renvonix.ui.directX.FrameAdapter child = featureFrame.newChild();
                child.addTransformBefore(com.renvonix.geometry.TransformXYZ.newConcatenation(new com.renvonix.geometry.TransformXYZ[] { com.renvonix.geometry.TransformXYZ.newRotationAboutAxis(com.renvonix.geometry.AngleUV.fromRadians(angle.getRadians() * i), axis), curXform }));
                JG.ForwardIterator iterChild = newVisuals.start();
                while (!iterChild.atEnd())
                {
                    child.addVisual((com.renvonix.ui.directX.IVisualAdapter)iterChild.nextElement());
                }
            }
            ((com.renvonix.design.ui.DesignSceneBuilder)getSceneBuilderForCanvas(getPreviewCanvas())).updateZoom();
        }
    }
}
}
