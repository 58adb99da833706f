/*
 * Component that, in Start, caches an actor object's renderers, trail renderers, scripts, Graphics
 * child and AttachmentComponent, then lets callers hide the visuals and switch the cached parts
 * off and back on. Trails are cut to zero length on disable and again on enable, and EnableTrails
 * restores the lengths captured in Start, so it belongs after EnableComponents. Each loop skips
 * null entries, and only objects found in Start are affected.
 */
using DalviVan.Actor;
using Phoenix;
using UnityEngine;

namespace DalviVan.GameFramework.Unity
{
    public class ActorBehaviour : MonoBehaviour
    {
        Renderer[] m_renderers;
        TrailRenderer[] m_tileRenderers;
        float[] m_tileRenderersTime;
        MonoBehaviour[] m_scripts;        
        GameObject m_graphics;
        AttachmentComponent m_attachements;
        public Actor.Actor Actor;
        void Start()
        {
            m_renderers = GetComponentsInChildren<Renderer>();
            m_tileRenderers = GetComponentsInChildren<TrailRenderer>();
            if(m_tileRenderers != null)
            {
                // Original trail times, index-aligned with m_tileRenderers, are kept so
                // EnableTrails can put them back after the zero-length resets.
                m_tileRenderersTime = new float[m_tileRenderers.Length];
                for(int i = 0; i < m_tileRenderersTime.Length; ++i)
                {
                    m_tileRenderersTime[i] = m_tileRenderers[i].time;
                }
            }
            // GetComponentsInChildren also returns components on this object, so this list
            // contains this ActorBehaviour and DisableComponents turns it off too.
            m_scripts = GetComponentsInChildren<MonoBehaviour>();
            // When there is no Graphics child, ShowMainVisual only toggles attachments.
            m_graphics = FindChild("Graphics");
            m_attachements = GetComponent<AttachmentComponent>();
        }

        GameObject FindChild(string childPath)
        {
            Transform findChild = transform.FindChild(childPath);
            if (findChild == null)
                return null;
            return findChild.gameObject;
        }

        public void ShowMainVisual(bool show)
        {
            if(m_graphics!=null)
                m_graphics.SetActive(show);
            if(m_attachements!=null)
                m_attachements.SetActive(show);
        }

        public virtual void DisableComponents()
        {
            if(m_scripts != null)
            {
                for (int i = 0; i < m_scripts.Length; ++i)
                {
                    if (m_scripts[i] != null)
                    {
                        m_scripts[i].enabled = false;
                    }
                }
            }
            
            if(m_tileRenderers != null)
            {
                for (int i = 0; i < m_tileRenderers.Length; ++i)
                {
                    if (m_tileRenderers[i] != null)
                    {
                        m_tileRenderers[i].enabled = false;
                        // A zero time leaves the trail with no length until EnableTrails restores
                        // it.
                        m_tileRenderers[i].time = 0f;
                    }
                }
            }
        }

        public virtual void EnableComponents()
        {


            //HACK to force trails to appear instantly on spawn
            if(m_tileRenderers!=null)
            {
                for (int i = 0; i < m_tileRenderers.Length; ++i)
                {
                    if (m_tileRenderers[i] != null)
                    {
                        m_tileRenderers[i].enabled = true;
                        m_tileRenderers[i].time = 0f;
                    }
                }
            }


            if(m_scripts!=null)
            {
                for (int i = 0; i < m_scripts.Length; ++i)
                {
                    if (m_scripts[i] != null)
                    {
                        m_scripts[i].enabled = true;
                    }

                }
            }

        }

        public void EnableTrails()
        {

            if (m_tileRenderers != null)
            {
                for (int i = 0; i < m_tileRenderers.Length; ++i)
                {
                    if (m_tileRenderers[i] != null)
                    {
                        // Reads m_tileRenderersTime from Start; only the length is restored, and
                        // the enabled flag stays as EnableComponents left it.
                        m_tileRenderers[i].time = m_tileRenderersTime[i];
                    }
                }
            }
        }
    }
}
