/*
 * Declares the editing operations of an engineering session that are grouped under
 * IReplicatedMethods and inherited by IEngineeringSession. They cover annotations and redlines,
 * change and parameter transactions, making and editing parameters, configurations and their
 * inhabitants, replacing and updating versions, and workspace properties. Several operations come
 * as overloads in which the shorter form leaves out a parent version, a flag or a configuration
 * id.
 */
using System;
namespace com.renvonix.engineering{

    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/collaboration/IReplicatedMethods;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IEngineeringSessionReplicated:com.renvonix.net.collaboration.IReplicatedMethods
    {
        /// <summary>
        /// Takes the annotation, a sequence of its owners and point holders, the previous root
        /// point producer, and a flag telling whether the annotation owner is reset.
        /// </summary>
        void addAnnotation(Annotation annotation, com.fenvovio.jgl.Sequence annotationOwnerAndPointHolder, com.renvonix.geometry.IPointProducerXYZ oldRootPointProducer, bool resetAnnotationOwner);

        void addRedline(Redline redline);

        /// <summary>
        /// Change transactions only have a cancel here; parameter transactions are opened,
        /// cancelled and closed through separate calls.
        /// </summary>
        void cancelChangeTransaction();

        void cancelParameterTransaction();

        void closeParameterTransaction();

        IEngineeringSession createEmptyDesignSubSession();

        void evaluateParameterTable();

        /// <summary>
        /// Builds and returns a HashMap from the given sequence of parameters.
        /// </summary>
        com.fenvovio.jgl.HashMap mapParameters(com.fenvovio.jgl.Sequence fromParameters);

        /// <summary>
        /// This call targets an explicit configuration, while modifyCurrentConfiguration and
        /// newCurrentConfiguration take the same name, hidden, locked, color, line pattern and
        /// comment values for the current one.
        /// </summary>
        void modifyConfiguration(IConfiguration configuration, String name, bool isHidden, bool isLocked, int color, com.renvonix.geometry.LinePattern linePattern, String comment);

        void modifyCurrentConfiguration(String name, bool isHidden, bool isLocked, int color, com.renvonix.geometry.LinePattern linePattern, String comment);

        void moveInhabitants(com.fenvovio.jgl.Sequence inhabitants);

        /// <summary>
        /// Each parameter factory takes either a typed value or a normalized equation string
        /// together with the expression the user entered; newDoubleParameter is the only one
        /// without the equation form.
        /// </summary>
        com.renvonix.parametrics.IAngleParameter newAngleParameter(String name, com.renvonix.geometry.AngleUV value);

        com.renvonix.parametrics.IAngleParameter newAngleParameter(String name, String normalizedEquation, String expressEnteredByUser);

        void newCurrentConfiguration(String name, bool isHidden, bool isLocked, int color, com.renvonix.geometry.LinePattern linePattern, String comment);

        com.renvonix.parametrics.IDoubleParameter newDistanceParameter(String name, java.lang.Double value);

        com.renvonix.parametrics.IDoubleParameter newDistanceParameter(String name, String normalizedEquation, String expressEnteredByUser);

        com.renvonix.parametrics.IDoubleParameter newDoubleParameter(String name, java.lang.Double value);

        com.renvonix.parametrics.IIntegerParameter newIntegerParameter(String name, java.lang.Integer value);

        com.renvonix.parametrics.IIntegerParameter newIntegerParameter(String name, String normalizedEquation, String expressEnteredByUser);

        com.renvonix.parametrics.IDoubleParameter newScaleParameter(String name, java.lang.Double value);

        com.renvonix.parametrics.IDoubleParameter newScaleParameter(String name, String normalizedEquation, String expressEnteredByUser);

        /// <summary>
        /// The start and stop calls for changes, like startChangingSession and stopChangingSession,
        /// come in pairs.
        /// </summary>
        void noteStartChange();

        void noteStopChange();

        com.renvonix.parametrics.IParameterTransaction openParameterTransaction();

        void registerConstituentChange(com.renvonix.repository.RepositoryVersionReference parentRvr, com.renvonix.repository.RepositoryVersionReference childRvr);

        /// <summary>
        /// Takes the same parent, old and new references as the three-argument replaceVersion, plus
        /// a flag for a default update.
        /// </summary>
        void registerNewVersionToBeLoaded(com.renvonix.repository.RepositoryVersionReference parentReference, com.renvonix.repository.RepositoryVersionReference oldReference, com.renvonix.repository.RepositoryVersionReference newReference, bool isDefaultUpdate);

        /// <summary>
        /// Each longer overload adds one flag: first whether to check a related view, then whether
        /// the removal is for editing.
        /// </summary>
        void removeAnnotation(IAnnotationHolder annotationHolder);

        void removeAnnotation(IAnnotationHolder annotationHolder, bool checkRelatedView);

        void removeAnnotation(IAnnotationHolder annotationHolder, bool checkRelatedView, bool removeForEditing);

        void removeConfiguration(IConfiguration configuration);

        void removeInhabitants(com.fenvovio.jgl.Sequence inhabitants);

        void removeAllObservers();

        /// <summary>
        /// Returns a Restorer; restoreParameter is the call that takes a parameter back.
        /// </summary>
        com.renvonix.utils.Restorer removeParameter(com.renvonix.parametrics.IParameter parameter);

        void removeRedline(IRedlineHolder redlineholder);

        void replaceVersion(com.renvonix.repository.RepositoryVersionReference oldVersion, com.renvonix.repository.RepositoryVersionReference newVersion);

        void replaceVersion(com.renvonix.repository.RepositoryVersionReference parentVersion, com.renvonix.repository.RepositoryVersionReference oldVersion, com.renvonix.repository.RepositoryVersionReference newVersion);

        void resetConstituentChangeMap();

        void resetLoadingStatus();

        void restoreParameter(com.renvonix.parametrics.IParameter parameter);

        void setConstituentMap(com.renvonix.repository.ConstituentMap constituentMap);

        void setCurrentConfiguration(IConfiguration configuration);

        /// <summary>
        /// Layer ids for entities and for dimensions are set separately as ints, while
        /// setEntityLayers supplies the layer sequence.
        /// </summary>
        void setCurrentEntityLayerId(int currentLayerId);

        void setCurrentDimensionEntityLayerId(int currentDimensionLayerId);

        void setCurrentVersion(com.renvonix.repository.RepositoryVersionReference version);

        void setEntityLayers(com.fenvovio.jgl.Sequence entityLayers);

        void setObsoleteVersionSet(com.fenvovio.jgl.HashSet obsoleteVersionSet);

        void setParameterAsExternal(com.renvonix.parametrics.IParameter parameter, bool isExternallyDriven);

        void setParameterComment(com.renvonix.parametrics.IParameter parameter, String comment);

        /// <summary>
        /// Sets the user equation expression of the given parameter.
        /// </summary>
        void setParameterUserExpression(com.renvonix.parametrics.IParameter parameter, String comment);

        void setParameterDriver(com.renvonix.parametrics.IParameter parameter, com.renvonix.parametrics.ExternalParameterDriver driver);

        void setParameterName(com.renvonix.parametrics.IParameter parameter, String name);

        void setParameterUnits(com.renvonix.parametrics.IParameter parameter, int units);

        /// <summary>
        /// The shorter overload leaves out the notification flag that the longer one takes.
        /// </summary>
        void setParameterValue(com.renvonix.parametrics.IParameter parameter, Object value);

        void setParameterValue(com.renvonix.parametrics.IParameter parameter, Object value, bool sendNotifcation);

        void setName(com.renvonix.utils.IRemoteNameProducer target, String name);

        /// <summary>
        /// Sets a workspace property.
        /// </summary>
        /// <param name="key">  A String that is the key to the property.
        /// </param>
        /// <param name="value">  An Object that is the property value.
        /// </param>
        void setWorkspaceProperty(String key, Object value);

        /// <summary>
        /// Sets the workspace properties to be the given profile.
        /// </summary>
        /// <param name="properties"> A Profile containing workspace properties.
        /// </param>
        void setWorkspaceProperties(com.renvonix.utils.Profile properties);

        void startChangingSession();

        void stopChangingSession();

        /// <summary>
        /// Each overload adds an argument: first a deep-update flag, then a configuration id as a
        /// boxed Integer, which as a reference can be null.
        /// </summary>
        void updateAllVersions();

        void updateAllVersions(bool deepUpdate);

        void updateAllVersions(bool deepUpdate, java.lang.Integer configID);

        void updateConstituents();

        /// <summary>
        /// Takes a HashMap from versions to their minor versions.
        /// </summary>
        void updateConstituentsMinorVersions(com.fenvovio.jgl.HashMap versionToMinorVersionMap);

        void updateProperties(com.renvonix.utils.Profile properties);
    }
}
