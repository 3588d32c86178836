/*
 * Adds nothing to its base; Unity requires a QCARBehaviour beside it.
 */
using UnityEngine;

[RequireComponent(typeof(QCARBehaviour))]
public class KeepAliveBehaviour : KeepAliveAbstractBehaviour
{
}
