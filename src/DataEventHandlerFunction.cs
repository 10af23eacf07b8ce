/*
 * Signature for handlers that take a CEvent and return nothing.
 */
using UnityEngine;


public delegate void DataEventHandlerFunction(CEvent e);
